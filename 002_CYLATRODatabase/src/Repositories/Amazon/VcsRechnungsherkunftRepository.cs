/*
 * Finds invoice-origin rows through the inherited GetByOrderIdAndByUserId. That method reads at
 * most one row of [Amazon].[tVcsRechnungsherkunft] matching both the NVarChar order id and the int
 * user id, and returns null when no row matches.
 */
namespace CYLATRO.Database.Repositories.Amazon
{
    using System.Data;
    
    
    public class VcsRechnungsherkunftRepository : VcsRechnungsherkunftRepositoryBase
    {
        public VcsRechnungsherkunftRepository(CYLATRO.Database.DbConnectionFactory factory) : 
                base(factory)
        {
        }
        
        public VcsRechnungsherkunftRepository(IDbConnection connection, bool disposeConnection) : 
                base(connection, disposeConnection)
        {
        }
        
        public VcsRechnungsherkunftRepository(CYLATRO.Database.IDatabaseConnection connection) : 
                base(connection)
        {
        }
    }
}
