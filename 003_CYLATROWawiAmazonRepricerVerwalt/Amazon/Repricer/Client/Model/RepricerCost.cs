using System.Collections.Generic;

namespace CYLATRO.Wawi.Amazon.Repricer.Client.Model
{
    /// <summary>
    /// The backend's marketplaces of an account with the cost estimate of the repricer.
    /// </summary>
    public class RepricerCost
    {
        public List<RepricerMarketplace> MarketplaceList { get; set; } = new List<RepricerMarketplace>();

        public int EstimatedTotalAvgSku { get; set; }

        public bool TestingPhaseAvailable { get; set; }

        public bool PricingAvailable { get; set; }

        public float EstimatedCost { get; set; }

        public string EstimatedCostCurrency { get; set; }

        /// <summary>
        /// The price step the estimate falls into.
        /// </summary>
        public MonthlyBoundaries MonthlyBoundaries { get; set; } = new MonthlyBoundaries();

        public List<Boundary> AllBoundaries { get; set; } = new List<Boundary>();
    }
}
