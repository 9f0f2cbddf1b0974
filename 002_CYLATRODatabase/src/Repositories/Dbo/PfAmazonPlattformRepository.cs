/*
 * Loads pf_amazon_plattform rows. The base reads one row by kPlattform, and FindByPlattformId
 * reads the rows for many platform ids, issuing one query per group of distinct ids.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    using CYLATRO.Database.Entities.Dbo;
    using CYLATRO.Shared.Extensions;

    public class PfAmazonPlattformRepository : PfAmazonPlattformRepositoryBase
    {
        public PfAmazonPlattformRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        public PfAmazonPlattformRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        public PfAmazonPlattformRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }

        /// <summary>Find method for dapper-repository type <c>PfAmazonPlattformEntity</c></summary> 
        public IList<PfAmazonPlattformEntity> FindByPlattformId(IEnumerable<int> keys)
        {
            var resultSet = new List<PfAmazonPlattformEntity>();
            // InSetsOf is called as a plain static method because this file has no using for
            // cylatroTools.Linq, so the extension syntax is not available here; the group size is
            // 300.
            foreach (var batch in cylatroTools.Linq.EnumerableExtensions.InSetsOf(keys.Distinct(), 300).Select(c => c.ToList()))
            {
                // Each id is written as text into the IN clause, joined by " ,", so ids [3, 9]
                // give "IN (3 ,9)".
                resultSet.AddRange(
                    GetConnection().FindAllWhere<PfAmazonPlattformEntity>(
                        "WHERE pf_amazon_plattform.kPlattform IN (" + string.Join(" ,", batch) + ")"));
            }

            return resultSet;
        }
    }
}
