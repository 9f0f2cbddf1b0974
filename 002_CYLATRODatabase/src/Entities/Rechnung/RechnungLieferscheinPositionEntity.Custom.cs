/*
 * Backs the two mapped key columns, RechnungPositionId and LieferscheinPositionId, with typed key
 * objects instead of the generated fields. Setting an id wraps it in a new key. Setting a key
 * flags the matching id column dirty.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Database.Entities.Rechnung
{
    public class RechnungLieferscheinPositionEntity : RechnungLieferscheinPositionEntityBase
    {
        private RechnungPositionKey _rechnungPositionKey;
        public RechnungPositionKey RechnungPositionKey
        {
            get { return _rechnungPositionKey; }
            set
            {
                // MarkDirty names the id property because that property, not the key, is the
                // mapped column. It runs only when Set returns true.
                if (Set(ref _rechnungPositionKey, value))
                {
                    MarkDirty(nameof(RechnungPositionId));
                }
            }
        }

        public override int RechnungPositionId
        {
            get { return RechnungPositionKey?.kRechnungPosition ?? 0; }
            set
            {
                RechnungPositionKey = new RechnungPositionKey(value);
            }
        }
        
        private LieferscheinPosKey _lieferscheinPositionKey;
        public LieferscheinPosKey LieferscheinPositionKey
        {
            get { return _lieferscheinPositionKey; }
            set
            {
                if (Set(ref _lieferscheinPositionKey, value))
                {
                    MarkDirty(nameof(LieferscheinPositionId));
                }
            }
        }

        public override int LieferscheinPositionId
        {
            get { return LieferscheinPositionKey?.kLieferscheinPos ?? 0; }
            set
            {
                LieferscheinPositionKey = new LieferscheinPosKey(value);
            }
        }
    }
}
