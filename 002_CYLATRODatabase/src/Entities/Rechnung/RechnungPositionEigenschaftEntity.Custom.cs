/*
 * Backs four mapped columns with typed key objects: Id, RechnungPositionId, and the nullable
 * EigenschaftId and EigenschaftWertId. Each id setter builds a new key and assigns it through the
 * key property. When Set returns true, the key setter calls MarkDirty with the id's name, so the
 * column change is tracked even though the base fields stay untouched. The nullable ids read back
 * as null while IsNullOrNew holds for their key.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Keys;

namespace CYLATRO.Database.Entities.Rechnung
{
    public class RechnungPositionEigenschaftEntity : RechnungPositionEigenschaftEntityBase
    {
        /// <summary>
        /// This field starts with a key instance, so the Id getter can read it without a null check
        /// before anything is assigned.
        /// </summary>
        private RechnungPositionEigenschaftKey _rechnungPositionEigenschaftKey = new RechnungPositionEigenschaftKey();
        public RechnungPositionEigenschaftKey RechnungPositionEigenschaftKey
        {
            get { return _rechnungPositionEigenschaftKey; }
            set
            {
                if (Set(ref _rechnungPositionEigenschaftKey, value))
                {
                    MarkDirty(nameof(Id));
                }
            }
        }

        private VariationWertKey _eigenschaftwertKey;
        public VariationWertKey EigenschaftWertKey
        {
            get { return _eigenschaftwertKey; }
            set
            {
                if (Set(ref _eigenschaftwertKey, value))
                {
                    MarkDirty(nameof(EigenschaftWertId));
                }
            }
        }

        public override int Id
        {
            get { return RechnungPositionEigenschaftKey.kRechnungPositionEigenschaft; }
            set
            {
                RechnungPositionEigenschaftKey = new RechnungPositionEigenschaftKey(value);
            }
        }

        public override int? EigenschaftWertId
        {
            get
            {
                return EigenschaftWertKey.IsNullOrNew() ? default(int?) : EigenschaftWertKey.kVariationWert;
            }
            set
            {
                // A null id becomes default (0) before the key is built, so after any set the key
                // reference is not null.
                EigenschaftWertKey = new VariationWertKey(value ?? default);
            }
        }

        private RechnungPositionKey _rechnungpositionKey;
        public RechnungPositionKey RechnungPositionKey
        {
            get { return _rechnungpositionKey; }
            set
            {
                if (Set(ref _rechnungpositionKey, value))
                {
                    MarkDirty(nameof(RechnungPositionId));
                }
            }
        }

        public override int RechnungPositionId
        {
            // The key field starts null, so a key or id must be assigned before this getter is
            // read.
            get { return RechnungPositionKey.kRechnungPosition; }
            set
            {
                RechnungPositionKey = new RechnungPositionKey(value);
            }
        }
        
        private VariationKey _eigenschaftKey;
        public VariationKey EigenschaftKey
        {
            get { return _eigenschaftKey; }
            set
            {
                if (Set(ref _eigenschaftKey, value))
                {
                    MarkDirty(nameof(EigenschaftId));
                }
            }
        }

        public override int? EigenschaftId
        {
            get
            {
                return EigenschaftKey.IsNullOrNew() ? default(int?) : EigenschaftKey.kVariation;
            }
            set
            {
                // As with EigenschaftWertId, null is turned into 0 here, and IsNullOrNew alone
                // decides whether the getter gives null.
                EigenschaftKey = new VariationKey(value ?? default);
            }
        }
    }
}
