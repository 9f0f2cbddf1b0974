using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Database.Entities.Rechnung
{
    /// <summary>
    /// Class RechnungTextEntity.
    /// </summary>
    public class RechnungTextEntity : RechnungTextEntityBase
    {
        private RechnungKey _rechnungKey;

        public RechnungKey RechnungKey
        {
            get => _rechnungKey;
            set
            {
                // Marks RechnungId dirty so the change to the key reaches the mapped column.
                if (Set(ref _rechnungKey, value))
                    MarkDirty(nameof(RechnungId));
            }
        }

        public override int RechnungId
        {
            get => RechnungKey.kRechnung;
            set => RechnungKey = new RechnungKey(value);
        }

        /// <summary>
        /// Counts as empty only when all three text fields are null or whitespace; one filled field
        /// makes it non-empty.
        /// </summary>
        public bool IsEmpty => string.IsNullOrWhiteSpace(Rechnungstext) && string.IsNullOrWhiteSpace(Anmerkung) && string.IsNullOrWhiteSpace(Hinweis);

        public bool IsChanged => IsDirty();

        /// <summary>
        /// Copies the key too, as RechnungId is held in it. Without a key, RechnungId can't be
        /// read, so the copy gets none either.
        /// </summary>
        protected override void CopyTo(RechnungTextEntityBase entity)
        {
            base.CopyTo(entity);
            if (RechnungKey != null)
                entity.RechnungId = RechnungId;
        }
    }
}
