/*
 * Declares the marketplace operations of the repricer management: loading stored settings per
 * account, getting the backend's cost estimate for a set of settings, saving and checking whether
 * an account has settings at all.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CYLATRO.Wawi.Amazon.Contracts.Domain;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Account;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Marketplace;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.RepricerMarketplace;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.ApplicationServices
{
    /// <summary>
    /// The marketplace settings of seller accounts and their repricer costs.
    /// </summary>
    public interface IMarketplaceService
    {
        Task<IList<IMarketplaceEntity>> LoadAllByPlatformList(AccountKey accountKey, IList<Platform> platformList);

        /// <summary>
        /// The result type pairs settings with the backend's dates, state and estimate through
        /// RepricerMarketplaceAggregate.
        /// </summary>
        Task<RepricerMarketplaceCost> LoadMarketplaceCostFromRepricer(AccountKey accountKey, IList<IMarketplaceEntity> marketplaceList);

        IList<IMarketplaceEntity> LoadActiveMarketplaceList(AccountKey accountKey);

        void Persist(IList<IMarketplaceEntity> marketplaceList);

        Task<bool> HasExistingConfig(AccountKey accountKey);
    }
}
