/*
 * Row view model for the customer picker list. It copies name, contact and company fields out of a
 * CustomerModel once at construction, keeps the model and its key, and exposes read-only
 * properties. The list view turns these properties into columns through their attributes. GetModel
 * hands back the wrapped model, which FindCustomerController commits after the dialog closes.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachCustomerInformationToTicket
{
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using CYLATRO.Data.Contracts.Annotations;
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
    using CYLATRO.Wawi.Organizer.Ticket.Core;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;

    public sealed class CustomerViewModel : WawiViewModelBase
    {
        /// <summary>
        /// Kept apart from _model and exposed only internally through GetKey.
        /// </summary>
        private readonly KundeKey _customerKey;
        private readonly CustomerModel _model;

        /// <summary>
        /// The values are copied once, so later changes to the model do not show in this row.
        /// Company is dereferenced directly, so a model without a company throws
        /// NullReferenceException here.
        /// </summary>
        internal CustomerViewModel(CustomerModel customerModel)
        {
            _model = customerModel;
            _customerKey = customerModel.Key;
            FirstName = customerModel.FirstName;
            // LastName is taken from the model's Name property.
            LastName = customerModel.Name;
            MailAdress = customerModel.MailAddress;
            Telephone = customerModel.Telephone;
            Fax = customerModel.Fax;
            CompanyName = customerModel.Company.Name;
            City = customerModel.Company.City;
            Street = customerModel.Company.Street;
            Plz = customerModel.Company.PostalCode;
        }

        public CustomerModel GetModel()
        {
            return _model;
        }

        internal KundeKey GetKey()
        {
            return _customerKey;
        }

        /// <summary>
        /// The column attributes differ only in their third argument: 1, 2 and 3 for company, last
        /// name and first name, and 9999 for every other column. Headers come from the resource
        /// class through the Display attribute.
        /// </summary>
        [ListViewColumnSettings(true, true, 1, double.NaN)]
        [Display(
         ResourceType = typeof(CYLATRO_Wawi_Organizer_Ticket),
         Name = nameof(CYLATRO_Wawi_Organizer_Ticket.KundeZuweisenDialog_Tabelle_Firmenname))]
        public string CompanyName { get; }

        /// <summary>
        /// LastName is the only property marked with ListViewSortDirection, set to ascending.
        /// </summary>
        [ListViewColumnSettings(true, true, 2, double.NaN), ListViewSortDirection(ListSortDirection.Ascending, 1)]
        [Display(
         ResourceType = typeof(CYLATRO_Wawi_Organizer_Ticket),
         Name = nameof(CYLATRO_Wawi_Organizer_Ticket.KundeZuweisenDialog_Tabelle_Nachname))]
        public string LastName { get; }

        [ListViewColumnSettings(true, true, 3, double.NaN)]
        [Display(
         ResourceType = typeof(CYLATRO_Wawi_Organizer_Ticket),
         Name = nameof(CYLATRO_Wawi_Organizer_Ticket.KundeZuweisenDialog_Tabelle_Vorname))]
        public string FirstName { get; }

        [ListViewColumnSettings(true, true, 9999, double.NaN)]
        [Display(
         ResourceType = typeof(CYLATRO_Wawi_Organizer_Ticket),
         Name = nameof(CYLATRO_Wawi_Organizer_Ticket.KundeZuweisenDialog_Tabelle_MailAdresse))]
        public string MailAdress { get; }

        [ListViewColumnSettings(true, true, 9999, double.NaN)]
        [Display(
         ResourceType = typeof(CYLATRO_Wawi_Organizer_Ticket),
         Name = nameof(CYLATRO_Wawi_Organizer_Ticket.KundeZuweisenDialog_Tabelle_Telefon))]
        public string Telephone { get; }

        [ListViewColumnSettings(true, true, 9999, double.NaN)]
        [Display(
         ResourceType = typeof(CYLATRO_Wawi_Organizer_Ticket),
         Name = nameof(CYLATRO_Wawi_Organizer_Ticket.KundeZuweisenDialog_Tabelle_Fax))]
        public string Fax { get; }

        [ListViewColumnSettings(true, true, 9999, double.NaN)]
        [Display(
         ResourceType = typeof(CYLATRO_Wawi_Organizer_Ticket),
         Name = nameof(CYLATRO_Wawi_Organizer_Ticket.KundeZuweisenDialog_Tabelle_Stadt))]
        public string City { get; }

        [ListViewColumnSettings(true, true, 9999, double.NaN)]
        [Display(
         ResourceType = typeof(CYLATRO_Wawi_Organizer_Ticket),
         Name = nameof(CYLATRO_Wawi_Organizer_Ticket.KundeZuweisenDialog_Tabelle_Strasse))]
        public string Street { get; }

        [ListViewColumnSettings(true, true, 9999, double.NaN)]
        [Display(
            ResourceType = typeof(CYLATRO_Wawi_Organizer_Ticket),
            Name = nameof(CYLATRO_Wawi_Organizer_Ticket.KundeZuweisenDialog_Tabelle_Plz))]
        public string Plz { get; }

        /// <summary>
        /// Company "Acme", first name "Ann" and last name "Lee" give "Acme Ann Lee". A null part
        /// becomes empty in the interpolation, so a missing company gives " Ann Lee".
        /// </summary>
        public string DisplayName => $"{CompanyName} {FirstName} {LastName}";
    }
}
