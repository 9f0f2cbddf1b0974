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
    public class VcsLiteUploadQueueRepositoryBase : EntityRepository<VcsLiteUploadQueueEntity>
    {
        public VcsLiteUploadQueueRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }
        
        public VcsLiteUploadQueueRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        
        public VcsLiteUploadQueueRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }
        
        public VcsLiteUploadQueueEntity Get(int id)
        {
            return this.Get<VcsLiteUploadQueueEntity>(id);
        }
        
        protected virtual T Get<T>(int id) where T : VcsLiteUploadQueueEntity, new()
        {
            return this.GetConnection().Query<T>("SELECT TOP(1) * FROM [Amazon].[tVcsLiteUploadQueue] WHERE [kVcsLiteUploadQueue]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@id", SqlDbType.Int)
                        {
                            Value = id,
                        }).FirstOrDefault();
        }
    }
}
