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
    public class VcsRechnungskorrekturherkunftRepositoryBase : EntityRepository<VcsRechnungskorrekturherkunftEntity>
    {
        public VcsRechnungskorrekturherkunftRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }
        
        public VcsRechnungskorrekturherkunftRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        
        public VcsRechnungskorrekturherkunftRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }
        
        public virtual T GetByOrderIdAndByUserId<T>(string orderId, int userId) where T : VcsRechnungskorrekturherkunftEntity, new()
        {
            return this.GetConnection().Query<T>("SELECT TOP(1) * FROM [Amazon].[tVcsRechnungskorrekturherkunft] WHERE [cOrderId]=@orderId AND [kUser]=@userId", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@orderId", SqlDbType.NVarChar)
                        {
                            Value = orderId,
                        }, new SqlParameter("@userId", SqlDbType.Int)
                        {
                            Value = userId,
                        }).FirstOrDefault();
        }
    }
}
