namespace CYLATRO.Database.Repositories.Amazon
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Data.SqlClient;
    using System.Linq;
    using log4net;
    
    using System.Data;
    using CYLATRO.Database;
    using CYLATRO.Database.ResultSetReaders;
    
    using CYLATRO.Database.Entities.Amazon;
    
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCodeAttribute()]
    public class VcsLiteRepositoryBase : EntityRepository<VcsLiteEntity>
    {
        public VcsLiteRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }
        
        public VcsLiteRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        
        public VcsLiteRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }
        
        public VcsLiteEntity Get(int id)
        {
            return this.Get<VcsLiteEntity>(id);
        }
        
        protected virtual T Get<T>(int id) where T : VcsLiteEntity, new()
        {
            return this.GetConnection().Query<T>("SELECT TOP(1) * FROM [Amazon].[tVcsLite] WHERE [kVcsLite]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@id", SqlDbType.Int)
                        {
                            Value = id,
                        }).FirstOrDefault();
        }
    }
}
