/*
 * Holds one dimension's value for an order position, with the position, dimension and optional
 * unit ids held in typed key objects. Each overriding id property reads from its key and writes by
 * building a new key. A key change marks its id property dirty only when Set returns true. The
 * unit id is nullable, so a null id and a null key stand for each other. DeepClone gives a clean
 * member-wise copy.
 */
namespace CYLATRO.Database.Entities.Verkauf
{
    using CYLATRO.Data.Contracts;
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Keys;

    public class AuftragPositionTeilmengenKonfigurationEntity : AuftragPositionTeilmengenKonfigurationEntityBase, IDeepCloneable<AuftragPositionTeilmengenKonfigurationEntity>
    {
        private VerkaufAuftragPositionKey _positionKey;
        private DimensionKey _dimensionKey;
        private MassEinheitKey _massEinheitKey;

        public VerkaufAuftragPositionKey PositionKey
        {
            get { return _positionKey; }
            set { if (Set(ref _positionKey, value)) MarkDirty(nameof(AuftragPositionId)); }
        }

        /// <inheritsdoc />
        public override int AuftragPositionId
        {
            get { return PositionKey.kAuftragPosition; }
            set { PositionKey = new VerkaufAuftragPositionKey(value); }
        }

        public DimensionKey DimensionKey
        {
            get { return _dimensionKey; }
            set { if (Set(ref _dimensionKey, value)) MarkDirty(nameof(DimensionId)); }
        }

        /// <inheritsdoc />
        public override int DimensionId
        {
            get { return DimensionKey.kDimension; }
            set { DimensionKey = new DimensionKey(value); }
        }

        public MassEinheitKey MassEinheitKey
        {
            get { return _massEinheitKey; }
            set { if (Set(ref _massEinheitKey, value)) MarkDirty(nameof(MassEinheitId)); }
        }

        /// <inheritsdoc />
        public override int? MassEinheitId
        {
            // A key that is null, or that IsNullOrNew reports as new, reads as no unit, so a key
            // built from an unsaved row yields null.
            get { return MassEinheitKey.IsNullOrNew() ? (int?)null : MassEinheitKey.kMassEinheit; }
            // A null id clears the key rather than building a key with a zero value.
            set { MassEinheitKey = value.HasValue ? new MassEinheitKey(value.Value) : null; }
        }

        public AuftragPositionTeilmengenKonfigurationEntity DeepClone()
        {
            var clone = (AuftragPositionTeilmengenKonfigurationEntity)this.MemberwiseClone();
            // The clone starts clean and shares the key objects with the original.
            clone.MarkClean();
            return clone;
        }
    }
}
