/*
 * Builds the marketplace list for an account's repricer configuration and joins it with cost data
 * from the repricer service. LoadAllByPlatformList takes the stored marketplaces and adds a new
 * entity for each requested platform that has none. LoadMarketplaceCostFromRepricer then matches
 * each entity to the repricer's per-marketplace cost entry by converted platform. The remaining
 * methods hand straight through to the repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using cylatroDatabase.classes;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.Amazon.Contracts.Conversions;
using CYLATRO.Wawi.Amazon.Contracts.Domain;
using CYLATRO.Wawi.Amazon.Repricer.Client.Calls;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.ApplicationServices;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Account;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Marketplace;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.RepricerMarketplace;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Repository;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Domain.Marketplace;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.ApplicationServices.Marketplace
{
    public class MarketplaceService : IMarketplaceService
    {
        private readonly IMarketplaceRepository _marketplaceRepository;
        private readonly IMarketplacePlatformConverter _converter;

        public MarketplaceService(IMarketplaceRepository marketplaceRepository)
        {
            _marketplaceRepository = marketplaceRepository;
            // The platform converter is resolved from the instance resolver at construction, not
            // passed in through the constructor.
            _converter = this.GetInstanceResolver().GetInstance<IMarketplacePlatformConverter>();
        }

        public async Task<IList<IMarketplaceEntity>> LoadAllByPlatformList(AccountKey accountKey,
            IList<Platform> platformList)
        {
            var marketplaceList = await _marketplaceRepository.LoadAllByPlatformList(accountKey, platformList);

            // Computed before any new entities are added: if the account had no stored
            // marketplaces at all, every entity created below is flagged as part of a first
            // configuration.
            var isFirstConfig = marketplaceList.Count == 0;

            foreach (var platform in platformList)
            {
                // Skips platforms that already have a stored marketplace; e.g. stored {A} with
                // requested {A, B} adds only a new entity for B. A platform listed twice is added
                // once, since new entities join the list checked here.
                if (!marketplaceList.All(m => m.PlatformId != platform))
                    continue;
                
                // The new entity gets a fresh MarketplaceKey and is not saved here, only returned
                // with the rest.
                var marketplace = new MarketplaceEntity(new MarketplaceKey(), accountKey, platform, isFirstConfig);
                marketplaceList.Add(marketplace);
            }

            return marketplaceList;
        }

        public async Task<RepricerMarketplaceCost> LoadMarketplaceCostFromRepricer(AccountKey accountKey, IList<IMarketplaceEntity> marketplaceList)
        {
            // Cost is requested for the account's user at the current local time.
            var getCost = new GetCost(new cylatroDBClasses.cylatroPf_user(accountKey.kUser));
            var repricerCost =  await getCost.GetRepricerCostAsync(System.DateTime.Now);

            var marketplaceCostList = new List<RepricerMarketplaceAggregate>();

            foreach (var marketplaceEntity in marketplaceList)
            {
                // SingleOrDefault throws if two repricer entries convert to the same platform; no
                // match yields null.
                var repricingMarketplace =
                    repricerCost.Data.MarketplaceList.SingleOrDefault(marketplace => _converter.ConvertMarketplaceIdToPlatform(marketplace.Marketplace) == marketplaceEntity.PlatformId);

                if(repricingMarketplace == null)
                {
                    // Marketplaces the repricer has no entry for are reported as inactive, with no
                    // dates and zero estimated SKUs.
                    marketplaceCostList.Add(new RepricerMarketplaceAggregate(marketplaceEntity, null, null, null, false, 0));
                }
                else
                {
                    marketplaceCostList.Add(new RepricerMarketplaceAggregate(
                        marketplaceEntity, 
                        repricingMarketplace.DeactivationInitiatedAt,
                        repricingMarketplace.DeactivateAt, 
                        repricingMarketplace.ActivatedAt, 
                        repricingMarketplace.Active,
                        repricingMarketplace.EstimatedAvgSku
                    ));
                }
            }

            // Account-wide totals come straight from the repricer response; EstimatedCost is cast
            // to decimal.
            return new RepricerMarketplaceCost(
                marketplaceCostList,
                repricerCost.Data.EstimatedTotalAvgSku,
                repricerCost.Data.TestingPhaseAvailable,
                repricerCost.Data.PricingAvailable,
                (decimal) repricerCost.Data.EstimatedCost,
                repricerCost.Data.EstimatedCostCurrency,
                repricerCost.Data.MonthlyBoundaries.LowerBound,
                repricerCost.Data.MonthlyBoundaries.UpperBound,
                repricerCost.Data.AllBoundaries
            );
        }

        public IList<IMarketplaceEntity> LoadActiveMarketplaceList(AccountKey accountKey)
        {
            return _marketplaceRepository.LoadActive(accountKey);
        }

        public void Persist(IList<IMarketplaceEntity> marketplaceList)
        {
            _marketplaceRepository.Persist(marketplaceList);
        }

        public async Task<bool> HasExistingConfig(AccountKey accountKey)
        {
            return await _marketplaceRepository.HasExistingConfig(accountKey);
        }
    }
}
