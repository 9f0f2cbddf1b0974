using CYLATRO.Shared.Converters;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Marketplace
{
    /// <summary>
    /// Maps a <see cref="MarketplaceKey"/> to the int column kMarktplatz and back.
    /// </summary>
    public sealed class MarketplaceKeyConverter : ValueConverterBase<MarketplaceKey, int>
    {
        protected override int Convert(MarketplaceKey value)
        {
            return value?.kMarktplatz ?? 0;
        }

        protected override MarketplaceKey ConvertBack(int value)
        {
            return new MarketplaceKey(value);
        }
    }
}
