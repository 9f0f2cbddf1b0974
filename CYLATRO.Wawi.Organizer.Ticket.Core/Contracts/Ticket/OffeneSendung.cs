namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticket
{
    /// <summary>A shipment of an order: order and delivery note numbers and the carrier's tracking link.</summary>
    public sealed class OffeneSendung
    {
        public OffeneSendung(string auftragsNummer, string lieferscheinNummer, string link)
        {
            AuftragsNummer = auftragsNummer;
            LieferscheinNummer = lieferscheinNummer;
            Link = link;
        }

        public string AuftragsNummer { get; }

        public string LieferscheinNummer { get; }

        /// <summary>The tracking address.</summary>
        public string Link { get; }
    }
}
