using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Database.Entities.Dbo
{
    /// <summary>
    /// Die Entity zur Tabelle 'tSprachen'
    /// </summary>
    public class SprachenEntity : SprachenEntityBase
    {
        /// <summary>
        /// Gibt den Schlüssel zur verknüpften Entität zurück
        /// </summary>
        /// <remarks>
        ///  Aufgelöster kSprache, sonst Schlüssel mit Wert 0
        /// </remarks>
        public SpracheKey SpracheKey
        {
            // Unlike the shop entities, an id of 0 or less yields a default key rather than one
            // with -1.
            get => SpracheId > 0 ? new SpracheKey(SpracheId) : new SpracheKey();
            // A null key stores 0 here, not -1, matching what the getter treats as unset.
            set => Set(kSprache => SpracheId = kSprache, SpracheId, value?.kSprache ?? 0);
        }

        /// <inheritdoc />
        public override int SpracheId
        {
            get => base.SpracheId;
            set
            {
                // SpracheKey is notified only when the id actually changes.
                if (Set(id => base.SpracheId = id, base.SpracheId, value))
                {
                    OnPropertyChanged(nameof(SpracheKey));
                }
            }
        }
    }
}
