/*
 * Gives callers a concrete repository for VcsLiteRechnungOffenerBelegEntity records. Each of its
 * three constructors hands its connection source unchanged to the generated base, which forwards
 * it to EntityRepository and declares no queries of its own.
 */
namespace CYLATRO.Database.Repositories.Amazon
{
    using System.Data;
    
    
    public class VcsLiteRechnungOffenerBelegRepository : VcsLiteRechnungOffenerBelegRepositoryBase
    {
        public VcsLiteRechnungOffenerBelegRepository(CYLATRO.Database.DbConnectionFactory factory) : 
                base(factory)
        {
        }
        
        public VcsLiteRechnungOffenerBelegRepository(IDbConnection connection, bool disposeConnection) : 
                base(connection, disposeConnection)
        {
        }
        
        public VcsLiteRechnungOffenerBelegRepository(CYLATRO.Database.IDatabaseConnection connection) : 
                base(connection)
        {
        }
    }
}
