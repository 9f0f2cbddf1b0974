using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using System.CodeDom.Compiler;
using CYLATRO.Database.Entities.Dbo;

using cylatroTools;
using cylatroTools.Linq;

using CYLATRO.Database;


namespace CYLATRO.Database.Repositories.Dbo
{
	public class ZahlungsartRepository : ZahlungsartRepositoryBase
	{
		public ZahlungsartRepository(DbConnectionFactory factory) : base(factory) { }
		public ZahlungsartRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection) { }
		public ZahlungsartRepository(IDatabaseConnection connection) : base(connection) { }
	}

	[GeneratedCode("DBOCNG.Program", "1.0.0.0"), System.Diagnostics.DebuggerNonUserCode()]
	public class ZahlungsartRepositoryBase : EntityRepository<ZahlungsartEntity>
	{
		public ZahlungsartRepositoryBase(DbConnectionFactory factory) : base(factory)
		{
		}

		public ZahlungsartRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
		{
		}

		public ZahlungsartRepositoryBase(IDatabaseConnection connection) : base(connection)
		{
		}

		protected virtual T Get<T>(System.Int32 id) where T : ZahlungsartEntity, new()
		{
			return DbConnectionExtensionsType.Query<T>(GetConnection(), "SELECT TOP(1) * FROM [dbo].[tZahlungsart] WHERE [kZahlungsart]=@id", MissingPropertiesAction.Ignore, ResultSetReaders.MultipleResultSetsOption.Single, new IDbDataParameter[] {
				new SqlParameter("@id", SqlDbType.Int) { Value = (System.Object)id }
			}).FirstOrDefault();
		}

		public ZahlungsartEntity Get(System.Int32 id)
		{
			return Get<ZahlungsartEntity>(id);
		}
	}
}
