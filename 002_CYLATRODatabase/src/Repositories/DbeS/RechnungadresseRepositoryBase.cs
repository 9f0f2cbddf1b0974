using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using System.CodeDom.Compiler;
using CYLATRO.Database.Entities.DbeS;

using cylatroTools;
using cylatroTools.Linq;

using CYLATRO.Database;


namespace CYLATRO.Database.Repositories.DbeS
{
	public class RechnungadresseRepository : RechnungadresseRepositoryBase
	{
		public RechnungadresseRepository(DbConnectionFactory factory) : base(factory) { }
		public RechnungadresseRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection) { }
		public RechnungadresseRepository(IDatabaseConnection connection) : base(connection) { }
	}

	[GeneratedCode("DBOCNG.Program", "1.0.0.0"), System.Diagnostics.DebuggerNonUserCode()]
	public class RechnungadresseRepositoryBase : EntityRepository<RechnungadresseEntity>
	{
		public RechnungadresseRepositoryBase(DbConnectionFactory factory) : base(factory)
		{
		}

		public RechnungadresseRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
		{
		}

		public RechnungadresseRepositoryBase(IDatabaseConnection connection) : base(connection)
		{
		}

		protected virtual T Get<T>(System.Int32 inetBestellungId, System.Int32 shopId) where T : RechnungadresseEntity, new()
		{
			return DbConnectionExtensionsType.Query<T>(GetConnection(), "SELECT TOP(1) * FROM [DbeS].[tRechnungadresse] WHERE [kInetBestellung]=@inetBestellungId AND [kShop]=@shopId", MissingPropertiesAction.Ignore, ResultSetReaders.MultipleResultSetsOption.Single, new IDbDataParameter[] {
				new SqlParameter("@inetBestellungId", SqlDbType.Int) { Value = (System.Object)inetBestellungId },
				new SqlParameter("@shopId", SqlDbType.Int) { Value = (System.Object)shopId }
			}).FirstOrDefault();
		}

		public RechnungadresseEntity Get(System.Int32 inetBestellungId, System.Int32 shopId)
		{
			return Get<RechnungadresseEntity>(inetBestellungId, shopId);
		}
	}
}
