/*
 * Loads rows from Amazon.tVCSVersandland by primary key over the connection that EntityRepository
 * supplies. The public Get passes VCSVersandlandEntity to the generic Get<T>, which a subclass can
 * call with a derived entity type.
 */
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using CYLATRO.Database.Entities.Amazon;
using CYLATRO.Database.ResultSetReaders;

namespace CYLATRO.Database.Repositories.Amazon
{
    public class VCSVersandlandRepositoryBase : EntityRepository<VCSVersandlandEntity>
    {
        public VCSVersandlandRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }

        public VCSVersandlandRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        public VCSVersandlandRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }

        protected T Get<T>(int id)
            where T : VCSVersandlandEntity, new()
        {
            // The id is sent as an int parameter, not spliced into the SQL, and with TOP(1) plus
            // FirstOrDefault an unknown id yields null.
            return ((IDbConnection)GetConnection())
                .Query<T>("SELECT TOP(1) * FROM [Amazon].[tVCSVersandland] WHERE [kVCSVersandland]=@id",
                    MissingPropertiesAction.Ignore,
                    MultipleResultSetsOption.Single,
                    new SqlParameter("@id", SqlDbType.Int) { Value = id }
                ).FirstOrDefault();
        }

        public VCSVersandlandEntity Get(int id)
        {
            return Get<VCSVersandlandEntity>(id);
        }
    }
}
