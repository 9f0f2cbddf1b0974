/*
 * Looks up VcsEntity rows through the inherited Get, which takes a long key sent as BigInt. It
 * reads at most one [Amazon].[tVcs] row where kMessageId matches and returns null when none does.
 */
namespace CYLATRO.Database.Repositories.Amazon
{
    using System.Data;
    
    
    public class VcsRepository : VcsRepositoryBase
    {
        public VcsRepository(CYLATRO.Database.DbConnectionFactory factory) : 
                base(factory)
        {
        }
        
        public VcsRepository(IDbConnection connection, bool disposeConnection) : 
                base(connection, disposeConnection)
        {
        }
        
        public VcsRepository(CYLATRO.Database.IDatabaseConnection connection) : 
                base(connection)
        {
        }
    }
}
