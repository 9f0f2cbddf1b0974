using CYLATRO.Wawi.Amazon.Contracts.Conversions;
using CYLATRO.Wawi.Amazon.Contracts.Domain;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Converter
{
    /// <summary>
    /// The module's <see cref="IMarketplacePlatformConverter"/>: the mapping is the one of
    /// <see cref="MarketplaceIdToPlatformIdConverter"/>.
    /// </summary>
    public class MarketplacePlatformConverter : IMarketplacePlatformConverter
    {
        public Platform? ConvertMarketplaceIdToPlatform(string marketplaceId)
        {
            return MarketplaceIdToPlatformIdConverter.Convert(marketplaceId);
        }
    }
}
