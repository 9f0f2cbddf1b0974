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
	public class WebshopModuleRepository : WebshopModuleRepositoryBase
	{
		public WebshopModuleRepository(DbConnectionFactory factory) : base(factory) { }
		public WebshopModuleRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection) { }
		public WebshopModuleRepository(IDatabaseConnection connection) : base(connection) { }
	}

    [GeneratedCode("DBOCNG.Program", "1.0.0.0"), System.Diagnostics.DebuggerNonUserCode()]
    public class WebshopModuleRepositoryBase : EntityRepository<WebshopModuleEntity>
    {
        public WebshopModuleRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }

        public WebshopModuleRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        public WebshopModuleRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }

        protected virtual T Get<T>(System.String aPIKey, System.String lizenzkey) where T : WebshopModuleEntity, new()
        {
            return DbConnectionExtensionsType.Query<T>(GetConnection(), "SELECT TOP(1) * FROM [dbo].[tWebshopModule] WHERE [cAPIKey]=@aPIKey AND [cLizenzkey]=@lizenzkey", MissingPropertiesAction.Ignore, ResultSetReaders.MultipleResultSetsOption.Single, new IDbDataParameter[] {
                new SqlParameter("@aPIKey", SqlDbType.NVarChar) { Value = (System.Object)aPIKey },
                new SqlParameter("@lizenzkey", SqlDbType.NVarChar) { Value = (System.Object)lizenzkey }
            }).FirstOrDefault();
        }

        public WebshopModuleEntity Get(System.String aPIKey, System.String lizenzkey)
        {
            return Get<WebshopModuleEntity>(aPIKey, lizenzkey);
        }
    }
}
