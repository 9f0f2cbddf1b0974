namespace CYLATRO.Database.Entities.Verkauf
{
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Data.Contracts.TransferObjects.Verkauf;
    using System;

    /// <summary>
    /// Link of an order to an invoice; both ids form the primary key.
    /// </summary>
    public class AuftragRechnungEntity : AuftragRechnungEntityBase
    {
        /// <summary>
        /// Gets or sets the rechnung key.
        /// Attribute [Rechnung.Rechnung] Rechnung [kRechnung]
        /// </summary>
        /// <inheritdoc />
        /// <value>
        /// The rechnung key.
        /// </value>
        private RechnungKey _rechnungKey;
        public RechnungKey RechnungKey
        {
            get { return _rechnungKey; }
            // With SkipHooks set the key changes without marking RechnungId dirty, so the change
            // alone is not flagged for saving.
            set { if (Set(ref _rechnungKey, value) && !SkipHooks) MarkDirty(nameof(RechnungId)); }
        }

        /// <summary>
        /// Gets or sets the auftrag key.
        /// Attribute [Verkauf.Auftrag] Auftrag [kAuftrag]
        /// </summary>
        /// <inheritdoc />
        /// <value>
        /// The auftrag key.
        /// </value>
        private VerkaufAuftragKey _auftragKey;
        public VerkaufAuftragKey AuftragKey
        {
            get { return _auftragKey; }
            set { if (Set(ref _auftragKey, value) && !SkipHooks) MarkDirty(nameof(AuftragId)); }
        }

        public override int RechnungId
        {
            // A missing key reads as 0 rather than throwing, unlike the other entities here.
            get { return RechnungKey?.kRechnung ?? 0; }
            // Setting 0 still creates a key object, so reading afterwards also gives 0.
            set { RechnungKey = new RechnungKey(value); }
        }

        public override int AuftragId
        {
            get { return AuftragKey?.kAuftrag ?? 0; }
            set { AuftragKey = new VerkaufAuftragKey(value); }
        }
    }
}
