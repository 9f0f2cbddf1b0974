/*
 * Holds an order position's partial-quantity row, whose position and definition ids live in typed
 * key objects: each overriding id property reads its number from the key and writes by wrapping
 * the value in a new key. Setting a key marks the matching id property dirty only when Set returns
 * true. DeepClone gives a clean member-wise copy.
 */
namespace CYLATRO.Database.Entities.Verkauf
{
    using CYLATRO.Data.Contracts;
    using CYLATRO.Data.Contracts.Keys;

    public class AuftragPositionTeilmengenEntity : AuftragPositionTeilmengenEntityBase, IAuftragPositionTeilmengenEntity, ITeilmengenEntity, IDeepCloneable<AuftragPositionTeilmengenEntity>
    {
        private VerkaufAuftragPositionKey _positionKey;
        private DefinitionKey _definitionKey;

        public VerkaufAuftragPositionKey PositionKey
        {
            get { return _positionKey; }
            // The id property is marked dirty, not the key, so tracking reports the change under
            // the mapped column's property.
            set { if (Set(ref _positionKey, value)) MarkDirty(nameof(AuftragPositionId)); }
        }

        /// <inheritsdoc />
        public override int AuftragPositionId
        {
            get { return PositionKey.kAuftragPosition; }
            set { PositionKey = new VerkaufAuftragPositionKey(value); }
        }

        public DefinitionKey DefinitionKey
        {
            get { return _definitionKey; }
            set { if (Set(ref _definitionKey, value)) MarkDirty(nameof(DefinitionId)); }
        }

        /// <inheritsdoc />
        public override int DefinitionId
        {
            get { return DefinitionKey.kDefinition; }
            set { DefinitionKey = new DefinitionKey(value); }
        }

        public AuftragPositionTeilmengenEntity DeepClone()
        {
            var clone = (AuftragPositionTeilmengenEntity)this.MemberwiseClone();
            // The copy starts with no pending changes, and it shares the key objects with the
            // original because MemberwiseClone copies references.
            clone.MarkClean();
            return clone;
        }
    }
}
