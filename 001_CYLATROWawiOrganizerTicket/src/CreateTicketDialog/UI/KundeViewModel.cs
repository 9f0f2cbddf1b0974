/*
 * Display snapshot of a ticket's customer. The constructor copies name, phone, standard invoice
 * email, company data and number from an EditTicketKunde into notifying properties. GetModel
 * returns the wrapped entity, which the ticket view model stores when this customer is selected.
 * Changes to the display properties are not written back to the entity.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.UI;

using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;

public class KundeViewModel : WawiViewModelBase
{
    private readonly EditTicketKunde _customer;

    private string _fullCustomerName;

    private string _companyName;

    private string _companyAddress;

    private string _customerTelephoneNumber;

    private string _customerMailAdress;

    private string _companyPostalCode;

    internal KundeViewModel(EditTicketKunde kunde)
    {
        _customer = kunde;
        // A null part reads as empty but the space remains: FirstName "Max" and LastName null give
        // "Max ".
        FullCustomerName = kunde.FirstName + " " + kunde.LastName;
        CustomerTelephoneNumber = kunde.Telephone;
        CustomerMailAdress = kunde.GetStandardRechnungsEmailAdresse();
        // With no company, the company name and address are null.
        CompanyName = kunde.Company?.Name;
        CompanyAddress = kunde.Company?.Street;
        // With no company, this yields a single space rather than null. With a company, "12345"
        // and "Berlin" give "12345 Berlin".
        CompanyPostalCode = kunde.Company?.PostalCode + " " + kunde.Company?.City;
        CustomerNumber = kunde.Nummer;
    }

    public string CustomerNumber { get; }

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
    /// Returns the same entity given to the constructor. The KundeViewModel setter in the ticket
    /// view model hands it to the ticket model.
    /// </summary>
    internal EditTicketKunde GetModel()
    {
        return _customer;
    }
}
