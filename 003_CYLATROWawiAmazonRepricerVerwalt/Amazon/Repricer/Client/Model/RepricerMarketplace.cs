using System;

namespace CYLATRO.Wawi.Amazon.Repricer.Client.Model
{
    /// <summary>
    /// A marketplace as the backend knows it for an account.
    /// </summary>
    public class RepricerMarketplace
    {
        /// <summary>
        /// The marketplace identifier, e.g. A1PA6795UKMFR9.
        /// </summary>
        public string Marketplace { get; set; }

        public bool Active { get; set; }

        public DateTime? ActivatedAt { get; set; }

        /// <summary>
        /// When an asked-for deactivation takes effect.
        /// </summary>
        public DateTime? DeactivateAt { get; set; }

        public DateTime? DeactivationInitiatedAt { get; set; }

        public int EstimatedAvgSku { get; set; }
    }
}
