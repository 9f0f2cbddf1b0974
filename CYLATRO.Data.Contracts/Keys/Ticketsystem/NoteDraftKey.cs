/*
 * Typed int key; kNoteDraft reads Identifier, and the parameterless constructor leaves it 0, so
 * IsNew returns true.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.Keys.Ticketsystem
{
    public class NoteDraftKey : SimpleIdentityKeyBase<NoteDraftKey>
    {
        public NoteDraftKey()
        {
        }

        public NoteDraftKey(int key) : base(key)
        {
        }

        public int kNoteDraft => Identifier;
    }
}
