/*
 * Routes the single key column RechnungPositionId through a RechnungPositionKey object. The id
 * setter builds a new key, and the key setter flags the id dirty.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Database.Entities.Rechnung
{
    public class RechnungPositionEckdatenEntity : RechnungPositionEckdatenEntityBase
    {
        private RechnungPositionKey _rechnungPositionKey;
        public RechnungPositionKey RechnungPositionKey
        {
            get { return _rechnungPositionKey; }
            set
            {
                if (Set(ref _rechnungPositionKey, value))
                {
                    MarkDirty(nameof(RechnungPositionId));
                }
            }
        }

        public override int RechnungPositionId
        {
            // Like the delivery note link, reading the id before a key
            // is assigned returns 0.
            get { return RechnungPositionKey == null ? 0 : RechnungPositionKey.kRechnungPosition; }
            set
            {
                // The value is kept only in the key, and this setter does not write the base field
                // _rechnungPositionId.
                RechnungPositionKey = new RechnungPositionKey(value);
            }
        }
    }
}
