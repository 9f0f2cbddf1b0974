/*
 * Concrete repository for Logging.tGutschriftLog rows. It adds nothing to the generated base,
 * which reads by key or by creation time plus key, and the constructors forward their connection
 * source unchanged.
 */
using System.Data;
using System.Data.SqlClient;
using CYLATRO.Database;
using CYLATRO.Database.Entities.Logging;
using CYLATRO.Database.ResultSetReaders;
using MissingPropertiesAction = CYLATRO.Database.MissingPropertiesAction;

namespace CYLATRO.Database.Repositories.Logging
{
	public class GutschriftLogRepository : GutschriftLogRepositoryBase
	{
		public GutschriftLogRepository(DbConnectionFactory factory) :
			base(factory)
		{
		}

		public GutschriftLogRepository(IDbConnection connection, bool disposeConnection) :
			base(connection, disposeConnection)
		{
		}

		public GutschriftLogRepository(IDatabaseConnection connection) :
			base(connection)
		{
		}
	}
}
