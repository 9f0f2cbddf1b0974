/*
 * Storage side of the marketplace settings: loading per account and storefront list, loading the
 * active ones, checking for any stored setting and saving a list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CYLATRO.Wawi.Amazon.Contracts.Domain;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Account;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Marketplace;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Repository
{
    /// <summary>
    /// The stored marketplace settings (Repricer.tMarktplatz).
    /// </summary>
    public interface IMarketplaceRepository
    {
        Task<IList<IMarketplaceEntity>> LoadAllByPlatformList(AccountKey accountKey, IList<Platform> platformList);

        Task<bool> HasExistingConfig(AccountKey accountKey);

        IList<IMarketplaceEntity> LoadActive(AccountKey accountKey);

        /// <summary>
        /// Takes the same entity type the loads return, which carries IsChanged and AcceptChanges.
        /// </summary>
        void Persist(IList<IMarketplaceEntity> marketplaceList);
    }
}
