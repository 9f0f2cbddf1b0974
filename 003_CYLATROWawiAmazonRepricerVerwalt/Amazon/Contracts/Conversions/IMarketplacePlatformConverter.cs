using CYLATRO.Wawi.Amazon.Contracts.Domain;

namespace CYLATRO.Wawi.Amazon.Contracts.Conversions
{
    /// <summary>
    /// Maps the marketplace identifiers the repricer backend answers with to storefronts.
    /// </summary>
    public interface IMarketplacePlatformConverter
    {
        /// <summary>
        /// The storefront of the marketplace identifier; null for an unknown identifier.
        /// </summary>
        Platform? ConvertMarketplaceIdToPlatform(string marketplaceId);
    }
}
