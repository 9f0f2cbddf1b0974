/*
 * Concrete repository for Logging.tAuftragLog rows. Lookup by key, or by creation time plus key,
 * comes from the generated base, and the constructors only forward their connection source.
 */
using System.Data;
using System.Data.SqlClient;
using CYLATRO.Database;
using CYLATRO.Database.Entities.Logging;
using CYLATRO.Database.ResultSetReaders;
using MissingPropertiesAction = CYLATRO.Database.MissingPropertiesAction;

namespace CYLATRO.Database.Repositories.Logging
{
	public class AuftragLogRepository : AuftragLogRepositoryBase
	{
		public AuftragLogRepository(DbConnectionFactory factory) :
			base(factory)
		{
		}

		public AuftragLogRepository(IDbConnection connection, bool disposeConnection) :
			base(connection, disposeConnection)
		{
		}

		public AuftragLogRepository(IDatabaseConnection connection) :
			base(connection)
		{
		}
	}
}
