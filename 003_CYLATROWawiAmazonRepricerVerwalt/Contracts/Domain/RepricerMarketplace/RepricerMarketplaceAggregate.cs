using System;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Marketplace;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.RepricerMarketplace
{
    /// <summary>
    /// A marketplace setting with what the repricer backend reports for it.
    /// </summary>
    public class RepricerMarketplaceAggregate
    {
        /// <param name="deactivateAt">when the deactivation was asked for</param>
        /// <param name="deactivateTo">when the deactivation takes effect</param>
        public RepricerMarketplaceAggregate(IMarketplaceEntity marketplace, DateTime? deactivateAt, DateTime? deactivateTo,
            DateTime? activatedAt, bool active, int estimatedAvgSku)
        {
            Marketplace = marketplace;
            DeactivateAt = deactivateAt;
            DeactivateTo = deactivateTo;
            ActivatedAt = activatedAt;
            Active = active;
            EstimatedAvgSku = estimatedAvgSku;
        }

        public IMarketplaceEntity Marketplace { get; }

        public DateTime? DeactivateAt { get; }

        public DateTime? DeactivateTo { get; }

        public DateTime? ActivatedAt { get; }

        /// <summary>
        /// Whether the backend reprices this marketplace.
        /// </summary>
        public bool Active { get; }

        public int EstimatedAvgSku { get; }
    }
}
