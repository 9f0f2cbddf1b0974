/*
 * Gives the generated language-category repository its concrete name and adds no members; each
 * constructor passes its factory, raw connection with dispose flag, or IDatabaseConnection
 * straight to the base class.
 */
using System.Data;
using System.Data.SqlClient;
using CYLATRO.Database;
using CYLATRO.Database.Entities.Kategorien;
using CYLATRO.Database.ResultSetReaders;
using MissingPropertiesAction = CYLATRO.Database.MissingPropertiesAction;

namespace CYLATRO.Database.Repositories.Kategorien
{
	public class KategorieSpracheRepository : KategorieSpracheRepositoryBase
	{
		public KategorieSpracheRepository(DbConnectionFactory factory) :
			base(factory)
		{
		}

		public KategorieSpracheRepository(IDbConnection connection, bool disposeConnection) :
			base(connection, disposeConnection)
		{
		}

		public KategorieSpracheRepository(IDatabaseConnection connection) :
			base(connection)
		{
		}
	}
}
