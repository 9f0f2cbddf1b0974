using System.Collections.Generic;
using CYLATRO.Wawi.Amazon.Repricer.Client.Model;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.RepricerMarketplace
{
    /// <summary>
    /// The repricer backend's cost estimate for an account with its marketplaces.
    /// </summary>
    public class RepricerMarketplaceCost
    {
        public RepricerMarketplaceCost(IList<RepricerMarketplaceAggregate> repricerMarketplaceList, int estimatedTotalAvgSku,
            bool testingPhaseAvailable, bool pricingAvailable, decimal estimatedCost, string currency,
            int lowerBound, int upperBound, IList<Boundary> boundaryList)
        {
            RepricerMarketplaceList = repricerMarketplaceList;
            EstimatedTotalAvgSku = estimatedTotalAvgSku;
            TestingPhaseAvailable = testingPhaseAvailable;
            PricingAvailable = pricingAvailable;
            EstimatedCost = estimatedCost;
            Currency = currency;
            LowerBound = lowerBound;
            UpperBound = upperBound;
            BoundaryList = boundaryList;
        }

        public IList<RepricerMarketplaceAggregate> RepricerMarketplaceList { get; }

        public int EstimatedTotalAvgSku { get; }

        public bool TestingPhaseAvailable { get; }

        public bool PricingAvailable { get; }

        public decimal EstimatedCost { get; }

        public string Currency { get; }

        /// <summary>
        /// Bounds of the price step of the current month.
        /// </summary>
        public int LowerBound { get; }

        public int UpperBound { get; }

        /// <summary>
        /// Every price step; null when unknown.
        /// </summary>
        public IList<Boundary> BoundaryList { get; }
    }
}
