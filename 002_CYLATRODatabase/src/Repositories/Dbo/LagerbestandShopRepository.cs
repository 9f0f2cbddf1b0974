/*
 * Reads rows of tLagerbestandShop. The base class fetches one row by shop id and article number,
 * while FindByShopId here collects every row for a set of shop ids by running one query per group
 * of distinct ids over the repository's connection.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    using CYLATRO.Database.Entities.Dbo;
    using CYLATRO.Shared.Extensions;
    using cylatroTools.Linq;

    public class LagerbestandShopRepository : LagerbestandShopRepositoryBase
    {
        public LagerbestandShopRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        public LagerbestandShopRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        public LagerbestandShopRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }

        /// <summary>Find method for dapper-repository type <c>LagerbestandShopEntity</c></summary> 
        public IList<LagerbestandShopEntity> FindByShopId(IEnumerable<int> keys)
        {
            // Rows from each group are appended here, so the caller gets one flat list in the
            // order the groups were queried.
            var resultSet = new List<LagerbestandShopEntity>();
            foreach (var batch in
                keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                // The ids are joined with " ," into the IN list after Distinct, so keys {5, 5, 7}
                // become "IN (5 ,7)" and a repeated key is queried only once.
                resultSet.AddRange(
                    GetConnection().FindAllWhere<LagerbestandShopEntity>(
                        "WHERE tLagerbestandShop.kShop IN (" + string.Join(" ,", batch) + ")"));
            }

            return resultSet;
        }
    }
}
