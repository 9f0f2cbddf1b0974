/*
 * Gives callers a concrete repository for VcsLiteRechnungErneuterUploadEntity records. Each of its
 * three constructors hands its connection source unchanged to
 * VcsLiteRechnungErneuterUploadRepositoryBase, which forwards it to EntityRepository without
 * adding any query of its own.
 */
namespace CYLATRO.Database.Repositories.Amazon
{
    using System.Data;
    
    
    public class VcsLiteRechnungErneuterUploadRepository : VcsLiteRechnungErneuterUploadRepositoryBase
    {
        public VcsLiteRechnungErneuterUploadRepository(CYLATRO.Database.DbConnectionFactory factory) : 
                base(factory)
        {
        }
        
        public VcsLiteRechnungErneuterUploadRepository(IDbConnection connection, bool disposeConnection) : 
                base(connection, disposeConnection)
        {
        }
        
        public VcsLiteRechnungErneuterUploadRepository(CYLATRO.Database.IDatabaseConnection connection) : 
                base(connection)
        {
        }
    }
}
