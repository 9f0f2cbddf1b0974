/*
 * Finds invoice-correction-origin rows through the inherited GetByOrderIdAndByUserId. That method
 * reads at most one row of [Amazon].[tVcsRechnungskorrekturherkunft] where cOrderId and kUser both
 * match, and returns null when no row matches.
 */
namespace CYLATRO.Database.Repositories.Amazon
{
    using System.Data;
    
    
    public class VcsRechnungskorrekturherkunftRepository : VcsRechnungskorrekturherkunftRepositoryBase
    {
        public VcsRechnungskorrekturherkunftRepository(CYLATRO.Database.DbConnectionFactory factory) : 
                base(factory)
        {
        }
        
        public VcsRechnungskorrekturherkunftRepository(IDbConnection connection, bool disposeConnection) : 
                base(connection, disposeConnection)
        {
        }
        
        public VcsRechnungskorrekturherkunftRepository(CYLATRO.Database.IDatabaseConnection connection) : 
                base(connection)
        {
        }
    }
}
