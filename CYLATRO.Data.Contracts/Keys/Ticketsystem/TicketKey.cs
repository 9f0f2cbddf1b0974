/*
 * Typed int key; kTicket reads Identifier, and the parameterless constructor leaves it 0, so IsNew
 * returns true.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.Keys.Ticketsystem
{
    public class TicketKey : SimpleIdentityKeyBase<TicketKey>
    {
        public TicketKey()
        {
        }

        public TicketKey(int key) : base(key)
        {
        }

        public int kTicket => Identifier;
    }
}
