/*
 * Typed int key; kSteuerschluessel reads Identifier, and the parameterless constructor leaves it
 * 0, so IsNew returns true.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class SteuerschluesselKey : SimpleIdentityKeyBase<SteuerschluesselKey>
    {
        public SteuerschluesselKey()
        {
        }

        public SteuerschluesselKey(int key) : base(key)
        {
        }

        public int kSteuerschluessel => Identifier;
    }
}
