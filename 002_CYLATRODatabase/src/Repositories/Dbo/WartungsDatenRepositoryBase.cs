using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.CodeDom.Compiler;
using CYLATRO.Database.Entities.Dbo;

using cylatroTools;

using CYLATRO.Database;

namespace CYLATRO.Database.Repositories.Dbo
{
    [GeneratedCode("DBOCNG.Program", "1.0.0.0"), System.Diagnostics.DebuggerNonUserCode()]
    public class WartungsDatenRepositoryBase : EntityRepository<WartungsDatenEntity>
    {
        public WartungsDatenRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }

        public WartungsDatenRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        public WartungsDatenRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }

        protected virtual T Get<T>(int id) where T : WartungsDatenEntity, new()
        {
            return DbConnectionExtensionsType.Query<T>(GetConnection(), "SELECT TOP(1) * FROM [dbo].[tWartungsDaten] WHERE [kWartungsDaten]=@id", MissingPropertiesAction.Ignore, ResultSetReaders.MultipleResultSetsOption.Single, new IDbDataParameter[] {
                new SqlParameter("@id", SqlDbType.Int) { Value = (System.Object)id }
            }).FirstOrDefault();
        }

        public WartungsDatenEntity Get(int id)
        {
            return Get<WartungsDatenEntity>(id);
        }
    }
}
