using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Database.Entities.Rechnung
{
    /// <summary>
    /// Class RechnungPositionTextEntity.
    /// </summary>
    public class RechnungPositionTextEntity : RechnungPositionTextEntityBase
    {
        private RechnungPositionKey _rechnungpositionKey;

        public RechnungPositionKey RechnungPositionKey
        {
            get => _rechnungpositionKey;
            set
            {
                if (Set(ref _rechnungpositionKey, value))
                    MarkDirty(nameof(RechnungPositionId));
            }
        }

        public override int RechnungPositionId
        {
            get => RechnungPositionKey.kRechnungPosition;
            set => RechnungPositionKey = new RechnungPositionKey(value);
        }

        /// <summary>
        /// A null, empty or whitespace-only note counts as empty.
        /// </summary>
        public bool IsEmpty => string.IsNullOrWhiteSpace(Hinweis);

        /// <summary>
        /// Reports pending changes, including changes made only through the typed key.
        /// </summary>
        public bool IsChanged => IsDirty();

        /// <summary>
        /// Copies the key too, as RechnungPositionId is held in it. Without a key,
        /// RechnungPositionId can't be read, so the copy gets none either.
        /// </summary>
        protected override void CopyTo(RechnungPositionTextEntityBase entity)
        {
            base.CopyTo(entity);
            if (RechnungPositionKey != null)
                entity.RechnungPositionId = RechnungPositionId;
        }
    }
}
