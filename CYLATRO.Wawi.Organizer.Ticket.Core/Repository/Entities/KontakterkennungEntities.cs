using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Repository.Entities
{
    /// <summary>An address named by a message of a ticket, with what recognition already did for that ticket.</summary>
    public sealed class RelevanteTicketsFuerAnsprechpartnerErkennungEntity : IEquatable<RelevanteTicketsFuerAnsprechpartnerErkennungEntity>
    {
        public TicketKey TicketKey { get; set; }

        public string Email { get; set; }

        /// <summary>Where the address stands in the message (values of <c>NachrichtTyp</c>).</summary>
        public int AntwortTyp { get; set; }

        public bool nVorgaengeErkannt { get; set; }

        public bool nAnsprechpartnerBereitsErkannt { get; set; }

        public bool Equals(RelevanteTicketsFuerAnsprechpartnerErkennungEntity other) =>
            other is not null && Equals(TicketKey, other.TicketKey) && Email == other.Email && AntwortTyp == other.AntwortTyp;

        public override bool Equals(object obj) => Equals(obj as RelevanteTicketsFuerAnsprechpartnerErkennungEntity);

        public override int GetHashCode() => HashCode.Combine(TicketKey, Email, AntwortTyp);
    }

    /// <summary>A customer or supplier that has the mail address.</summary>
    public sealed class LieferantKundeEmailMatchEntity
    {
        public string Email { get; set; }

        public KundeKey KundeKey { get; set; }

        public LieferantKey LieferantKey { get; set; }
    }
}
