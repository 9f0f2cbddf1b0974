/*
 * Keeps the position and definition ids of a Teilmengen row as typed keys. The int column
 * properties read from those keys and write by building new ones, instead of using the base
 * fields.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Database.Entities.Rechnung
{
    public class RechnungPositionTeilmengenEntity : RechnungPositionTeilmengenEntityBase, IRechnungPositionTeilmengenEntity, ITeilmengenEntity
    {
        private RechnungPositionKey _rechnungPositionKey;
        private DefinitionKey _definitionKey;

        /// <inheritdoc />
        public RechnungPositionKey RechnungPositionKey
        {
            get => _rechnungPositionKey;
            set
            {
                // When Set reports a change, the int column is marked dirty by name, because the
                // base field behind it is never written here.
                if (Set(ref _rechnungPositionKey, value))
                    MarkDirty(nameof(RechnungPositionId));
            }
        }

        /// <inheritdoc />
        public override int RechnungPositionId
        {
            // Reading throws until a key has been set. Setting 5 builds a key for 5 and goes
            // through the key setter above.
            get => RechnungPositionKey.kRechnungPosition;
            set => RechnungPositionKey = new RechnungPositionKey(value);
        }

        /// <inheritdoc />
        public DefinitionKey DefinitionKey
        {
            get => _definitionKey;
            set
            {
                if (Set(ref _definitionKey, value))
                    MarkDirty(nameof(DefinitionId));
            }
        }

        /// <inheritdoc />
        public override int DefinitionId
        {
            get => DefinitionKey.kDefinition;
            set => DefinitionKey = new DefinitionKey(value);
        }
    }
}
