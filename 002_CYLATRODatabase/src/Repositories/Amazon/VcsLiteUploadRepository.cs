/*
 * Gives callers a concrete repository for VcsLiteUploadEntity records. Each of its three
 * constructors hands its connection source unchanged to the generated base, which forwards it to
 * EntityRepository and adds no queries.
 */
namespace CYLATRO.Database.Repositories.Amazon
{
    using System.Data;
    
    
    public class VcsLiteUploadRepository : VcsLiteUploadRepositoryBase
    {
        public VcsLiteUploadRepository(CYLATRO.Database.DbConnectionFactory factory) : 
                base(factory)
        {
        }
        
        public VcsLiteUploadRepository(IDbConnection connection, bool disposeConnection) : 
                base(connection, disposeConnection)
        {
        }
        
        public VcsLiteUploadRepository(CYLATRO.Database.IDatabaseConnection connection) : 
                base(connection)
        {
        }
    }
}
