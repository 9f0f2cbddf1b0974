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
	public class LieferadresseRepository : LieferadresseRepositoryBase
	{
		public LieferadresseRepository(DbConnectionFactory factory) : base(factory) { }
		public LieferadresseRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection) { }
		public LieferadresseRepository(IDatabaseConnection connection) : base(connection) { }
	}
	
	[GeneratedCode("DBOCNG.Program", "1.0.0.0"), System.Diagnostics.DebuggerNonUserCode()]
	public class LieferadresseRepositoryBase : EntityRepository<LieferadresseEntity>
	{
		public LieferadresseRepositoryBase(DbConnectionFactory factory) : base(factory)
		{
		}
		
		public LieferadresseRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
		{
		}
		
		public LieferadresseRepositoryBase(IDatabaseConnection connection) : base(connection)
		{
		}

		protected virtual T Get<T>(System.Int32 inetBestellungId, System.Int32 shopId) where T : LieferadresseEntity, new()
		{
			return DbConnectionExtensionsType.Query<T>(GetConnection(), "SELECT TOP(1) * FROM [DbeS].[tLieferadresse] WHERE [kInetBestellung]=@inetBestellungId AND [kShop]=@shopId", MissingPropertiesAction.Ignore, ResultSetReaders.MultipleResultSetsOption.Single, new IDbDataParameter[] {
				new SqlParameter("@inetBestellungId", SqlDbType.Int) { Value = (System.Object)inetBestellungId },
				new SqlParameter("@shopId", SqlDbType.Int) { Value = (System.Object)shopId }
			}).FirstOrDefault();
		}

		public LieferadresseEntity Get(System.Int32 inetBestellungId, System.Int32 shopId)
		{
			return Get<LieferadresseEntity>(inetBestellungId, shopId);
		}
	}
}
