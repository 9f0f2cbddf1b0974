using CYLATRO.Database;
using CYLATRO.Database.Commands.Entities;

namespace CYLATRO.Framework.Database.Commands.Entities;

/// <summary>
///     Represents a database command that does nothing.
/// </summary>
internal sealed class DummyDbCreateCommand : IDbCreateCommand
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="DummyDbCreateCommand" /> class.
    /// </summary>
    private DummyDbCreateCommand()
    {
    }

    /// <inheritdoc cref="IDbCreateCommand.Execute" />
    public int Execute(IDatabaseConnection connection, int timeout = 7200, 
        DbLoggingOptions logging = DbLoggingOptions.Default)
    {
        // Reports zero affected rows and never touches the connection.
        return 0;
    }
    
    /// <summary>
    /// Gets the singleton instance of the command.
    /// </summary>
    public static DummyDbCreateCommand Instance = new();
}
