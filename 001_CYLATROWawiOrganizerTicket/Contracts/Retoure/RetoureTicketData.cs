namespace CYLATRO.Wawi.Organizer.Ticket.Contracts.Retoure
{
    /// <summary>What the returns module hands over to open a ticket for a return: the return's number and its customer.</summary>
    public sealed class RetoureTicketData
    {
        public string RetoureNummer { get; set; }

        /// <summary>kKunde of the customer.</summary>
        public int KKunde { get; set; }

        public string Kundennummer { get; set; }

        public string Vorname { get; set; }

        public string Name { get; set; }

        public string FirmaName { get; set; }

        public string Strasse { get; set; }

        public string PLZ { get; set; }

        public string Stadt { get; set; }

        public string Email { get; set; }

        public string Telefon { get; set; }

        public string Fax { get; set; }
    }
}
