/*
 * Loads and saves the marketplace rows of Repricer.tMarktplatz that belong to one account. Every
 * query filters on a kUser SqlParameter, and each method opens and disposes its own connection.
 * LoadAllByPlatformList adds one numbered parameter per platform to build an IN list. Entities
 * returned by LoadAllByPlatformList, and entities written by Persist, get AcceptChanges so that
 * later change tracking starts from the stored state; LoadActive does not call it. Persist casts
 * each interface instance to MarketplaceEntity, so it accepts only that concrete type.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using CYLATRO.Database;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Account;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Marketplace;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Repository;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Domain.Marketplace;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using CYLATRO.Wawi.Amazon.Contracts.Domain;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Repository.Marketplace
{
    /// <summary>
    /// Repository for marketplace
    /// </summary>
    public class MarketplaceRepository : IMarketplaceRepository
    {
        /// <inheritdoc/>
        public async Task<IList<IMarketplaceEntity>> LoadAllByPlatformList(AccountKey accountKey, IList<Platform> platformList)
        {
            using (var connection = DbConnectionManager.Current.GetDbConnection())
            {
                // Produces one int parameter per platform, named by its position: for two
                // platforms, @platform_0 and @platform_1, each holding that platform's enum value.
                var platformSqlParameterList = platformList.Select((name, i) => new SqlParameter($"@platform_{i}", SqlDbType.Int) { Value = name }).ToList();
                var accountSqlParameter = new SqlParameter($"@kUser", SqlDbType.Int) { Value = accountKey.kUser };
                var sqlParameterList = new List<SqlParameter>();
                sqlParameterList.AddRange(platformSqlParameterList);
                sqlParameterList.Add(accountSqlParameter);

                // With two platforms this becomes "WHERE tMarktplatz.kUser = @kUser AND
                // tMarktplatz.nPlattform IN (@platform_0,@platform_1)", which matches the
                // parameter names in sqlParameterList.
                var sql = $"WHERE tMarktplatz.kUser = @kUser AND tMarktplatz.nPlattform IN ({string.Join(",", @platformSqlParameterList.Select(p => p.ParameterName))})";
                connection.Open();
                var aggregates = await connection.FindAllWhereAsync<MarketplaceEntity>(sql, sqlParameterList.ToArray());

                // Makes the state just read from the database the accepted baseline for each
                // entity.
                aggregates.ForEach(result => result.AcceptChanges());

                // Copies into a new list because IList<MarketplaceEntity> is not assignable to
                // IList<IMarketplaceEntity>; IList<T> is invariant.
                return new List<IMarketplaceEntity>(aggregates);
            }
        }

        /// <inheritdoc/>
        public async Task<bool> HasExistingConfig(AccountKey accountKey)
        {
            using (var connection = DbConnectionManager.Current.GetDbConnection())
            {
                var accountSqlParameter = new SqlParameter($"@kUser", SqlDbType.Int) { Value = accountKey.kUser };
                connection.Open();

                // COUNT returns 0 when the account has no rows. The result is therefore true as
                // soon as one marketplace row exists for the account, whether or not that row is
                // active.
                var sql = $"SELECT COUNT(tMarktplatz.kMarktplatz) FROM Repricer.tMarktplatz WHERE tMarktplatz.kUser = @kUser";
                var res = await connection.ExecuteScalarAsync<int>(sql, accountSqlParameter);
                return res > 0;
            }
        }

        /// <inheritdoc/>
        public IList<IMarketplaceEntity> LoadActive(AccountKey accountKey)
        {
            using (var connection = DbConnectionManager.Current.GetDbConnection())
            {
                connection.Open();

                var accountSqlParameter = new SqlParameter($"@kUser", SqlDbType.Int) { Value = accountKey.kUser };

                // Returns only active rows of the account, synchronously. These entities are not
                // passed through AcceptChanges.
                var aggregates = connection.FindAllWhere<MarketplaceEntity>("WHERE tMarktplatz.nAktiv = 1 AND tMarktplatz.kUser = @kUser", accountSqlParameter);

                return new List<IMarketplaceEntity>(aggregates);
            }
        }

        /// <inheritdoc/>
        public void Persist(IList<IMarketplaceEntity> marketplaceList)
        {
            using (var connection = DbConnectionManager.Current.GetDbConnection())
            {
                var result = new List<MarketplaceEntity>();
                // The cast throws InvalidCastException for any IMarketplaceEntity that is not a
                // MarketplaceEntity.
                result.AddRange(marketplaceList.Select(m => (MarketplaceEntity)m));
                connection.Open();
                connection.CreateOrUpdate(result);
                // Runs only after CreateOrUpdate has returned. If the write throws, the entities
                // keep their tracked changes.
                marketplaceList.ForEach(m => m.AcceptChanges());
            }
        }
    }
}
