/*
 * Keeps RechnungPositionId in a RechnungPositionKey instead of the inherited field, converting on
 * every get and set. Copying is extended so that copies also receive the key value.
 */
namespace CYLATRO.Database.Entities.Amazon
{
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Keys;

    public class AmazonbestellpositionVCSZuordnungEntity : AmazonbestellpositionVCSZuordnungEntityBase
    {
        public RechnungPositionKey RechnungPositionKey { get; set; }

        public override int? RechnungPositionId
        {
            get
            {
                // A key for which IsNullOrNew holds reads as null.
                return RechnungPositionKey.IsNullOrNew() ? null : (int?)RechnungPositionKey.kRechnungPosition;
            }
            set
            {
                // Leaves the inherited _rechnungPositionId field unchanged, so only the key holds
                // the value.
                RechnungPositionKey = value.HasValue ? new RechnungPositionKey(value.Value) : null;
            }
        }

        /// <summary>
        /// Copies the key too, as RechnungPositionId is held in it.
        /// </summary>
        protected override void CopyTo(AmazonbestellpositionVCSZuordnungEntityBase entity)
        {
            base.CopyTo(entity);
            // Base CopyTo copies only that inherited field. Setting the property here rebuilds the
            // target's key.
            entity.RechnungPositionId = RechnungPositionId;
        }
    }
}
