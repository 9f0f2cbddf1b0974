/*
 * Typed int key; kTicketItem reads Identifier, and the parameterless constructor leaves it 0, so
 * IsNew returns true.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.Keys.Ticketsystem
{
    public class TicketItemKey : SimpleIdentityKeyBase<TicketItemKey>
    {
        public TicketItemKey()
        {
        }

        public TicketItemKey(int key) : base(key)
        {
        }

        public int kTicketItem => Identifier;
    }
}
