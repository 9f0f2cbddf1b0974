/*
 * Concrete repository for Logging.tRechnungLog rows. The constructors only hand their connection
 * source to the generated base, which provides the lookups by key and by creation time plus key.
 */
using System.Data;
using System.Data.SqlClient;
using CYLATRO.Database;
using CYLATRO.Database.Entities.Logging;
using CYLATRO.Database.ResultSetReaders;
using MissingPropertiesAction = CYLATRO.Database.MissingPropertiesAction;

namespace CYLATRO.Database.Repositories.Logging
{
	public class RechnungLogRepository : RechnungLogRepositoryBase
	{
		public RechnungLogRepository(DbConnectionFactory factory) :
			base(factory)
		{
		}

		public RechnungLogRepository(IDbConnection connection, bool disposeConnection) :
			base(connection, disposeConnection)
		{
		}

		public RechnungLogRepository(IDatabaseConnection connection) :
			base(connection)
		{
		}
	}
}
