/*
 * Typed key for an Attribut row; kAttribut returns the base class's Identifier under this name.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class AttributKey : SimpleIdentityKeyBase<AttributKey>
    {
        public AttributKey()
        {
        }

        public AttributKey(int key) : base(key)
        {
        }

        public int kAttribut => Identifier;
    }
}
