/*
 * Looks up VcsLiteEntity rows by their int key through the inherited Get. That method reads at
 * most one row of [Amazon].[tVcsLite] where kVcsLite matches and returns null when none does,
 * while the constructors here only pass the connection source upward.
 */
namespace CYLATRO.Database.Repositories.Amazon
{
    using System.Data;
    
    
    public class VcsLiteRepository : VcsLiteRepositoryBase
    {
        public VcsLiteRepository(CYLATRO.Database.DbConnectionFactory factory) : 
                base(factory)
        {
        }
        
        public VcsLiteRepository(IDbConnection connection, bool disposeConnection) : 
                base(connection, disposeConnection)
        {
        }
        
        public VcsLiteRepository(CYLATRO.Database.IDatabaseConnection connection) : 
                base(connection)
        {
        }
    }
}
