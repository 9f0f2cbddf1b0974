/*
 * Gives the generated repository for tKategoriebildPlattform its concrete name; it adds no
 * queries, and the three constructors only forward the factory, connection or IDatabaseConnection
 * to the base class.
 */
using System.Data;
using System.Data.SqlClient;
using CYLATRO.Database;
using CYLATRO.Database.Entities.Kategorien;
using CYLATRO.Database.ResultSetReaders;
using MissingPropertiesAction = CYLATRO.Database.MissingPropertiesAction;

namespace CYLATRO.Database.Repositories.Kategorien
{
	public class KategoriebildPlattformRepository : KategoriebildPlattformRepositoryBase
	{
		public KategoriebildPlattformRepository(DbConnectionFactory factory) :
			base(factory)
		{
		}

		public KategoriebildPlattformRepository(IDbConnection connection, bool disposeConnection) :
			base(connection, disposeConnection)
		{
		}

		public KategoriebildPlattformRepository(IDatabaseConnection connection) :
			base(connection)
		{
		}
	}
}
