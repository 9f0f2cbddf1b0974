using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Database.Entities.Rechnung
{
    /// <summary>
    /// Class RechnungStornierbarEntity.
    /// </summary>
    public class RechnungStornierbarEntity : RechnungStornierbarEntityBase
    {
        /// <summary>
        /// The view has no declared primary key; the invoice key is the only identity held here.
        /// </summary>
        private RechnungKey _rechnungKey;

        public RechnungKey RechnungKey
        {
            get => _rechnungKey;
            set
            {
                if (Set(ref _rechnungKey, value))
                    MarkDirty(nameof(RechnungId));
            }
        }

        public override int RechnungId
        {
            // Requires a key to be set first, since a null key throws on read.
            get => RechnungKey.kRechnung;
            set => RechnungKey = new RechnungKey(value);
        }

        /// <summary>
        /// Copies the key too, as RechnungId is held in it. Without a key, RechnungId can't be
        /// read, so the copy gets none either.
        /// </summary>
        protected override void CopyTo(RechnungStornierbarEntityBase entity)
        {
            base.CopyTo(entity);
            if (RechnungKey != null)
                entity.RechnungId = RechnungId;
        }
    }
}
