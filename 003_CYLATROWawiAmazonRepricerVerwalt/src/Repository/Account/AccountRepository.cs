/*
 * Reads and updates account rows in dbo.pf_user. Each method takes a connection from
 * DbConnectionManager.Current, opens it, and disposes it when its using block ends, so no state is
 * shared between calls. LoadActive returns aggregates for rows with nAktiv = 1. ActivateRepricer
 * sets nRepricing = 1 for a single kUser.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;
using CYLATRO.Database;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Account;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Marketplace;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Repository;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Domain.Marketplace;
using System.Collections.Generic;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Domain.Account;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Repository.Marketplace;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.UI.Resources;
using CYLATRO.Wawi.Amazon.Contracts.Domain;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.RepricerMarketplace;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Repository.Account
{
    /// <summary>
    /// Repository for accounts
    /// </summary>
    public class AccountRepository
    {
        /// <inheritdoc/>
        public async Task<IList<AccountAggregate>> LoadActive()
        {
            using (var connection = DbConnectionManager.Current.GetDbConnection())
            {
                connection.Open();

                // The await sits inside the using block, so the connection is disposed only after
                // the query has completed.
                return await connection.FindAllWhereAsync<AccountAggregate>("WHERE pf_user.nAktiv = 1");
            }
        }

        public void ActivateRepricer(AccountKey key)
        {
            using (var connection = DbConnectionManager.Current.GetDbConnection())
            {
                connection.Open();

                // Only nRepricing is changed, and only on the row whose kUser matches the key.
                const string sql = "UPDATE dbo.pf_user SET pf_user.nRepricing = 1 WHERE pf_user.kUser = @kUser";

                // The key is sent as an int parameter named kUser and is not formatted into the
                // SQL text.
                connection.ExecuteNonQuery(sql,
                    new SqlParameter("kUser", SqlDbType.Int) { Value = key.kUser });
            }
        }
    }
}
