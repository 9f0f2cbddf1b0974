namespace CYLATRO.Framework.Database.TimeProvider;

/// <summary>
/// Known time provider keys.
/// </summary>
public static class TimeProviderKeys
{
    /// <summary>
    /// Key for time provider using system date time.
    /// </summary>
    public const string System = "system";

    /// <summary>
    /// Key for time provider using SQL Server CLR timestamp.
    /// </summary>
    public const string SqlServer = "sqlserver";
}
