/*
 * Typed int key; kStatus reads Identifier, and the parameterless constructor leaves it 0, so IsNew
 * returns true.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.Keys.Ticketsystem
{
    public class StatusKey : SimpleIdentityKeyBase<StatusKey>
    {
        public StatusKey()
        {
        }

        public StatusKey(int key) : base(key)
        {
        }

        public int kStatus => Identifier;
    }
}
