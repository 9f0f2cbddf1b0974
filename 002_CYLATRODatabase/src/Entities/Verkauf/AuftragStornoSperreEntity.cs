/*
 * Keeps the Id and AuftragId of a cancellation-block row in typed key objects. The overridden
 * properties read the number from the key and, when written, build a new key, so each change flows
 * through a key setter that also marks the matching int property dirty.
 */
namespace CYLATRO.Database.Entities.Verkauf
{
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Data.Contracts.TransferObjects;
    using CYLATRO.Data.Contracts.TransferObjects.Verkauf;

    public class AuftragStornoSperreEntity : AuftragStornoSperreEntityBase
    {
        #region Properties

        /// <summary>
        /// Starts as a fresh key, so reading Id before any assignment does not meet null.
        /// </summary>
        private AuftragStornoSperreKey _auftragStornoSperreKey = new AuftragStornoSperreKey();
        public AuftragStornoSperreKey AuftragStornoSperreKey
        {
            get
            {
                return _auftragStornoSperreKey;
            }
            set
            {
                // Set reports whether the key changed; only then is Id flagged dirty, because Id
                // is derived from this key.
                if (Set(ref _auftragStornoSperreKey, value, nameof(AuftragStornoSperreKey))) {
                	MarkDirty(nameof(Id));
                }
            }
        }
        private VerkaufAuftragKey _auftragKey = new VerkaufAuftragKey();
        public VerkaufAuftragKey AuftragKey
        {
            get
            {
                return _auftragKey;
            }
            set
            {
                if (Set(ref _auftragKey, value, nameof(AuftragKey))) {
                	MarkDirty(nameof(AuftragId));
                }
            }
        }

        public override int Id
        {
            get
            {
                return AuftragStornoSperreKey.kAuftragStornoSperre;
            }
            set
            {
                // A new key is built on each write, so the change goes through the key setter and
                // its dirty marking.
                AuftragStornoSperreKey = new AuftragStornoSperreKey(value);
            }
        }
        public override int AuftragId
        {
            get
            {
                return AuftragKey.kAuftrag;
            }
            set
            {
                AuftragKey = new VerkaufAuftragKey(value);
            }
        }

        #endregion
    }
}
