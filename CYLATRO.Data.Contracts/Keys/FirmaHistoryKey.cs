/*
 * Typed key for a FirmaHistory row; kFirmaHistory exposes the Identifier held by the base class.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class FirmaHistoryKey : SimpleIdentityKeyBase<FirmaHistoryKey>
    {
        public FirmaHistoryKey()
        {
        }

        public FirmaHistoryKey(int key) : base(key)
        {
        }

        public int kFirmaHistory => Identifier;
    }
}
