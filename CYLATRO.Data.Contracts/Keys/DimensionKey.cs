/*
 * Typed key for a Dimension row; kDimension exposes the Identifier held by the base class.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class DimensionKey : SimpleIdentityKeyBase<DimensionKey>
    {
        public DimensionKey()
        {
        }

        public DimensionKey(int key) : base(key)
        {
        }

        public int kDimension => Identifier;
    }
}
