using CYLATRO.Wawi.Amazon.Contracts.Domain;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Marketplace
{
    /// <summary>
    /// The repricer setting of one storefront of a seller account.
    /// </summary>
    public interface IMarketplaceEntity
    {
        Platform PlatformId { get; }

        bool Active { get; set; }

        bool IsChanged { get; }

        void AcceptChanges();
    }
}
