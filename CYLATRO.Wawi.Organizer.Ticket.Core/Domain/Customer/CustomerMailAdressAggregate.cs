using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer
{
    /// <summary>All mail addresses of a customer.</summary>
    public sealed class CustomerMailAdressAggregate
    {
        private readonly List<CustomerMailAdress> _mailAddresses = new();

        public IReadOnlyCollection<CustomerMailAdress> MailAddresses => _mailAddresses;

        public void AddMailAddress(CustomerMailAdress mailAdress) => _mailAddresses.Add(mailAdress);

        /// <summary>The mail of the standard billing address, else of any billing address, else the first one; empty without any.</summary>
        public string GetStandardRechnungsEmailAdresse() =>
            (_mailAddresses.FirstOrDefault(m => m.Typ == AdressTyp.Rechnungsadresse && m.IsDefault)
             ?? _mailAddresses.FirstOrDefault(m => m.Typ == AdressTyp.Rechnungsadresse)
             ?? _mailAddresses.FirstOrDefault())?.Adresse ?? string.Empty;
    }
}
