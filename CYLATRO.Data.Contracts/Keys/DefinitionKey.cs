/*
 * Typed key for a Definition row; kDefinition exposes the Identifier held by the base class.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class DefinitionKey : SimpleIdentityKeyBase<DefinitionKey>
    {
        public DefinitionKey()
        {
        }

        public DefinitionKey(int key) : base(key)
        {
        }

        public int kDefinition => Identifier;
    }
}
