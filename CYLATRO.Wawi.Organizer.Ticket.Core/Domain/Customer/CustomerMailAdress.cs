using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer
{
    /// <summary>A mail address of one of a customer's addresses (dbo.tAdresse).</summary>
    public sealed class CustomerMailAdress
    {
        public CustomerMailAdress(string adresse, AdressTyp typ, bool isDefault)
        {
            Adresse = adresse;
            Typ = typ;
            IsDefault = isDefault;
        }

        public string Adresse { get; }

        public AdressTyp Typ { get; }

        /// <summary>True for the customer's standard address of its kind.</summary>
        public bool IsDefault { get; }
    }
}
