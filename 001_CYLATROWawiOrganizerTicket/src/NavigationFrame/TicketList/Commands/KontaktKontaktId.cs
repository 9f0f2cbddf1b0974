/*
 * Identifies a contact by the pair of its type and numeric id: two instances are equal only when
 * both parts match, and the hash combines both.
 */
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands
{
    internal class KontaktKontaktId
    {
        public KontaktTyp Typ { get; }
        public int Id { get; }

        public override bool Equals(object item)
        {
            if (item is KontaktKontaktId other)
            {
                return other.Id == Id && other.Typ == Typ;
            }

            return false;
        }

        /// <summary>
        /// The type hash is multiplied by 397 before the XOR with the id; unchecked lets the
        /// product wrap instead of throwing.
        /// </summary>
        public override int GetHashCode() => unchecked((EqualityComparer<KontaktTyp>.Default.GetHashCode(Typ) * 397) ^ Id);

        public KontaktKontaktId(KontaktTyp typ, int id)
        {
            Typ = typ;
            Id = id;
        }
    }
}
