/*
 * Typed key for a KontoDaten row; kKontoDaten exposes the Identifier held by the base class.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class KontoDatenKey : SimpleIdentityKeyBase<KontoDatenKey>
    {
        public KontoDatenKey()
        {
        }

        public KontoDatenKey(int key) : base(key)
        {
        }

        public int kKontoDaten => Identifier;
    }
}
