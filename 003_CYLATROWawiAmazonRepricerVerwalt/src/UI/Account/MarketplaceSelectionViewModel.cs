namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.UI.Account
{
    using System;
    using CYLATRO.Mvvm.ViewModels;
    using CYLATRO.Shared.Extensions;
    using CYLATRO.Wawi.Amazon.Contracts.Domain;
    using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.RepricerMarketplace;
    using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.UI.Resources;

    /// <summary>
    /// View model for marketplace selection
    /// </summary>
    public class MarketplaceSelectionViewModel : DeprecatedViewModelBase
    {
        /// <summary>
        /// Supplied by the parent so totals depending on every marketplace refresh after a toggle.
        /// </summary>
        private readonly Action _refreshParent;

        /// <summary>
        /// Marketplace bound to the selection
        /// </summary>
        public RepricerMarketplaceAggregate MarketplaceAggregate { get; }

        /// <summary>
        /// Name of the marketplace connected to the repricer
        /// </summary>
        public string Marketplace => MarketplaceAggregate.Marketplace.PlatformId.ToString().GetValueDisplayName<Platform>();

        /// <summary>
        /// Checks whether or not this marketplace is activated
        /// </summary>
        public bool IsActive
        {
            get => MarketplaceAggregate.Marketplace.Active;
            set
            {
                // Writes through to the shared marketplace entity, which is the same object the
                // parent inspects for unsaved changes.
                MarketplaceAggregate.Marketplace.Active = value;
                this.RaisePropertiesChanged();
                // Called after this view model's own notification, so the parent reads the new
                // Active value.
                _refreshParent();
            }
        }

        /// <summary>
        /// Amount of offers connected to the repricer
        /// </summary>
        public int OfferCount { get; }


        /// <summary>
        /// Deactivation info if the marketplace is in the time frame for deactivation, otherwise it will be empty
        /// </summary>
        public string DeactivationText
        {
            get
            {
                // Shown only while the current local time lies strictly between DeactivateAt and
                // DeactivateTo; outside that window the text is empty.
                if (MarketplaceAggregate.DeactivateAt < DateTime.Now
                    && MarketplaceAggregate.DeactivateTo > DateTime.Now)
                    return string.Format(RepricerAccountResources.Label_Marktplatzaktivierung_Deaktivierungsinformation, MarketplaceAggregate.DeactivateAt, MarketplaceAggregate.DeactivateTo);
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Expanded string of the marketplace and the associated offer count
        /// </summary>
        public string OfferCountText => string.Format(RepricerAccountResources.Label_Marketplatzaktivierung_Angebotsmenge, Marketplace, OfferCount);

        public MarketplaceSelectionViewModel(RepricerMarketplaceAggregate marketplaceAggregate, int offerCount, Action refreshParent)
        {
            _refreshParent = refreshParent;
            MarketplaceAggregate = marketplaceAggregate;
            // Taken as given by the caller; the parent passes EstimatedAvgSku.
            OfferCount = offerCount;
        }
    }
}
