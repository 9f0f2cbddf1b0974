using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using cylatroTools;
using cylatroTools.Linq;

using CYLATRO.Database;
using CYLATRO.Database.Entities.Amazon;

using System.CodeDom.Compiler;

namespace CYLATRO.Database.Repositories.Amazon
{
	[GeneratedCode("DBOCNG.Program", "1.0.0.0"), System.Diagnostics.DebuggerNonUserCode()]
	public class AbgleichBestandHistoryRepositoryBase : EntityRepository<AbgleichBestandHistoryEntity>
	{
		public AbgleichBestandHistoryRepositoryBase(DbConnectionFactory factory) : base(factory)
		{
		}

		public AbgleichBestandHistoryRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
		{
		}

		public AbgleichBestandHistoryRepositoryBase(IDatabaseConnection connection) : base(connection)
		{
		}

		protected virtual T Get<T>(System.Int32 id) where T : AbgleichBestandHistoryEntity, new()
		{
			return DbConnectionExtensionsType.Query<T>(GetConnection(), "SELECT TOP(1) * FROM [Amazon].[tAbgleichBestandHistory] WHERE [kAbgleichBestandHistory]=@id", MissingPropertiesAction.Ignore, ResultSetReaders.MultipleResultSetsOption.Single, new IDbDataParameter[] {
				new SqlParameter("@id", SqlDbType.Int) { Value = (System.Object)id }
			}).FirstOrDefault();
		}

		public AbgleichBestandHistoryEntity Get(System.Int32 id)
		{
			return Get<AbgleichBestandHistoryEntity>(id);
		}
	}
}
