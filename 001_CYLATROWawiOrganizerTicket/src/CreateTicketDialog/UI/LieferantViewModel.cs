/*
 * Display snapshot of a ticket's supplier. It uses the same display property names as
 * KundeViewModel, filled from an EditTicketLieferant in the constructor, and adds the supplier
 * number. GetModel returns the wrapped entity for the ticket view model's LieferantViewModel
 * setter. The display properties are copies, so editing them does not change the entity.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.UI;

using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;

public class LieferantViewModel : WawiViewModelBase
{
    private string _fullCustomerName;

    private string _companyName;

    private string _companyAddress;

    private string _customerTelephoneNumber;

    private string _customerMailAdress;

    private string _companyPostalCode;

    private readonly EditTicketLieferant _lieferant;

    internal LieferantViewModel(EditTicketLieferant lieferant)
    {
        _lieferant = lieferant;
        // A null part reads as empty but the space remains: FirstName null and LastName "Weber"
        // give " Weber".
        FullCustomerName = lieferant.FirstName + " " + lieferant.LastName;
        CustomerTelephoneNumber = lieferant.Telephone;
        // Takes the supplier's own MailAdress; the customer view model uses a standard invoice
        // address instead.
        CustomerMailAdress = lieferant.MailAdress;
        CompanyName = lieferant.Company?.Name;
        CompanyAddress = lieferant.Company?.Street;
        // With no company, this is a single space; otherwise, for example, "12345 Berlin".
        CompanyPostalCode = lieferant.Company?.PostalCode + " " + lieferant.Company?.City;
        // Set once here; it has no setter and no change notification.
        LieferantNummer = lieferant.Nummer;
    }

    // ReSharper disable once UnusedAutoPropertyAccessor.Global
    public string LieferantNummer { get; }

    public string FullCustomerName
    {
        get
        {
            return _fullCustomerName;
        }

        set
        {
            SetField(ref _fullCustomerName, value);
        }
    }

    public string CompanyName
    {
        get
        {
            return _companyName;
        }

        set
        {
            SetField(ref _companyName, value);
        }
    }

    public string CompanyAddress
    {
        get
        {
            return _companyAddress;
        }

        set
        {
            SetField(ref _companyAddress, value);
        }
    }

    public string CustomerTelephoneNumber
    {
        get
        {
            return _customerTelephoneNumber;
        }

        set
        {
            SetField(ref _customerTelephoneNumber, value);
        }
    }

    public string CustomerMailAdress
    {
        get
        {
            return _customerMailAdress;
        }

        set
        {
            SetField(ref _customerMailAdress, value);
        }
    }

    public string CompanyPostalCode
    {
        get
        {
            return _companyPostalCode;
        }

        set
        {
            SetField(ref _companyPostalCode, value);
        }
    }

    /// <summary>
    /// Returns the constructor's entity instance unchanged.
    /// </summary>
    internal EditTicketLieferant GetModel()
    {
        return _lieferant;
    }
}
