/*
 * Counts the offers in dbo.pf_amazon_angebot for one platform value. It runs a single synchronous
 * scalar query on its own connection, which is disposed at the end of the using block.
 */
using System.Data;
using CYLATRO.Database;
using CYLATRO.Wawi.Amazon.Contracts.Domain;
using System.Data.SqlClient;
using CYLATRO.Data.Contracts;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Account;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Marketplace;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Repository;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Domain.Marketplace;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Repository.Account;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Repository.Marketplace;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Repository.Offer
{
    /// <summary>
    /// Repository for offers
    /// </summary>
    public class OfferRepository
    {
        /// <summary>
        /// Procedure to count offers of a specified platform
        /// </summary>
        /// <param name="platform">platform; see enum specification</param>
        /// <returns>returns a number of offers</returns>
        public int CountOffersForPlatform(Platform platform)
        {
            using (var connection = DbConnectionManager.Current.GetDbConnection())
            {
                connection.Open();

                // The enum is sent as an SqlDbType.Int parameter, so the query compares nPlattform
                // against its numeric value.
                var platformIdParameter = new SqlParameter("@platformId", SqlDbType.Int) { Value = platform };

                // COUNT(cSellerSKU) counts matching rows whose cSellerSKU is not NULL, including
                // repeated SKUs. It yields 0 when no row matches.
                const string sql = "SELECT COUNT(pf_amazon_angebot.cSellerSKU) FROM dbo.pf_amazon_angebot WHERE pf_amazon_angebot.nPlattform = @platformId";

                return connection.ExecuteScalar<int>(sql, platformIdParameter);
            }
        }
    }
}
