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
    public class VcsRepositoryBase : EntityRepository<VcsEntity>
    {
        public VcsRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }
        
        public VcsRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        
        public VcsRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }
        
        public VcsEntity Get(long messageIdId)
        {
            return this.Get<VcsEntity>(messageIdId);
        }
        
        protected virtual T Get<T>(long messageIdId) where T : VcsEntity, new()
        {
            return this.GetConnection().Query<T>("SELECT TOP(1) * FROM [Amazon].[tVcs] WHERE [kMessageId]=@messageIdId", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@messageIdId", SqlDbType.BigInt)
                        {
                            Value = messageIdId,
                        }).FirstOrDefault();
        }
    }
}
