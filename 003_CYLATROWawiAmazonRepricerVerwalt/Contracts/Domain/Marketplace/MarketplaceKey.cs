using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Marketplace
{
    /// <summary>
    /// Key of a marketplace setting (Repricer.tMarktplatz.kMarktplatz); without a value it is new.
    /// </summary>
    public class MarketplaceKey : SimpleIdentityKeyBase<MarketplaceKey>
    {
        public MarketplaceKey()
        {
        }

        public MarketplaceKey(int key) : base(key)
        {
        }

        public int kMarktplatz => Identifier;
    }
}
