using CYLATRO.Database.Entities.Amazon;
using CYLATRO.Database.ResultSetReaders;
using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="IduUploadQueueEntity" />.
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0"), DebuggerNonUserCode()]
    public class IduUploadQueueRepositoryBase : EntityRepository<IduUploadQueueEntity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IduUploadQueueRepositoryBase"/> class.
        /// </summary>
        public IduUploadQueueRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IduUploadQueueRepositoryBase"/> class.
        /// </summary>
        public IduUploadQueueRepositoryBase(IDbConnection connection, bool disposeConnection) : 
				base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="IduUploadQueueRepositoryBase"/> class.
        /// </summary>
        public IduUploadQueueRepositoryBase(IDatabaseConnection connection) : 
				base(connection)
        {
        }

        protected virtual T Get<T>(int id) where T : IduUploadQueueEntity, new() 
        { 
			var results = GetConnection().Query<T>($"SELECT TOP(1) * FROM [Amazon].[tIduUploadQueue] WHERE [kIduUploadQueue]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single
                , 
                new SqlParameter("@id", SqlDbType.Int) { Value = id }
                );

            return results.FirstOrDefault();
        }

        public IduUploadQueueEntity Get(int id) 
        { 
			return Get<IduUploadQueueEntity>(id);
        }
        
        
		
        public virtual T GetByBelegIdAndByBelegtyp<T>(int belegId, byte belegtyp) where T : IduUploadQueueEntity, new() 
        { 
			var results = GetConnection().Query<T>($"SELECT TOP(1) * FROM [Amazon].[tIduUploadQueue] WHERE [kBeleg]=@belegId AND [nBelegtyp]=@belegtyp", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single
                , 
                new SqlParameter("@belegId", SqlDbType.Int) { Value = belegId }, 
                new SqlParameter("@belegtyp", SqlDbType.TinyInt) { Value = belegtyp }
                );
            
            return results.FirstOrDefault();
			
        }

    }
}
