/*
 * Holds logging configuration rows but adds no members; its base fetches one tLoggingConfiguration
 * row by a byte session type id and returns null when no row matches.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;

    using CYLATRO.Database.Entities.Dbo;
    using CYLATRO.Shared.Extensions;

    public class LoggingConfigurationRepository : LoggingConfigurationRepositoryBase
    {
        public LoggingConfigurationRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        public LoggingConfigurationRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        public LoggingConfigurationRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }
    }
}
