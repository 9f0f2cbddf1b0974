/*
 * Looks up VcsLiteUploadQueueEntity rows by their int key through the inherited Get. That method
 * reads at most one row of [Amazon].[tVcsLiteUploadQueue] where kVcsLiteUploadQueue equals the id
 * and returns null when no row matches.
 */
namespace CYLATRO.Database.Repositories.Amazon
{
    using System.Data;
    
    
    public class VcsLiteUploadQueueRepository : VcsLiteUploadQueueRepositoryBase
    {
        public VcsLiteUploadQueueRepository(CYLATRO.Database.DbConnectionFactory factory) : 
                base(factory)
        {
        }
        
        public VcsLiteUploadQueueRepository(IDbConnection connection, bool disposeConnection) : 
                base(connection, disposeConnection)
        {
        }
        
        public VcsLiteUploadQueueRepository(CYLATRO.Database.IDatabaseConnection connection) : 
                base(connection)
        {
        }
    }
}
