/*
 * Holds the position, dimension and unit ids of a Teilmengen configuration row as typed keys. Each
 * int column property reads its value from its key and writes by building a new key. The key
 * setters mark the matching column dirty by name, because the base fields stay unwritten.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Keys;

namespace CYLATRO.Database.Entities.Rechnung
{
    public class RechnungPositionTeilmengenKonfigurationEntity : RechnungPositionTeilmengenKonfigurationEntityBase
    {
        private DimensionKey _dimensionKey;
        private RechnungPositionKey _rechnungPositionKey;
        private MassEinheitKey _massEinheitKey;

        /// <inheritdoc />
        public DimensionKey DimensionKey
        {
            get => _dimensionKey;
            set
            {
                if (Set(ref _dimensionKey, value))
                    MarkDirty(nameof(DimensionId));
            }
        }

        /// <inheritdoc />
        public override int DimensionId
        {
            // Throws until a DimensionKey has been set, because the getter reads through the key.
            get => DimensionKey.kDimension;
            set => DimensionKey = new DimensionKey(value);
        }

        /// <inheritdoc />
        public RechnungPositionKey RechnungPositionKey
        {
            get => _rechnungPositionKey;
            set
            {
                if (Set(ref _rechnungPositionKey, value))
                    MarkDirty(nameof(RechnungPositionId));
            }
        }

        /// <inheritdoc />
        public override int RechnungPositionId
        {
            get => RechnungPositionKey.kRechnungPosition;
            set => RechnungPositionKey = new RechnungPositionKey(value);
        }

        /// <inheritdoc />
        public MassEinheitKey MassEinheitKey
        {
            get => _massEinheitKey;
            set
            {
                if (Set(ref _massEinheitKey, value))
                    MarkDirty(nameof(MassEinheitId));
            }
        }

        /// <inheritdoc />
        public override int? MassEinheitId
        {
            // A key that IsNullOrNew reports as null or new reads as a null unit id. Writing null
            // clears the key, and writing 7 builds a new key for 7.
            get => MassEinheitKey.IsNullOrNew() ? (int?)null : MassEinheitKey.kMassEinheit;
            set => MassEinheitKey = value.HasValue ? new MassEinheitKey(value.Value) : null;
        }
    }
}
