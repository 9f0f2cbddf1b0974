/*
 * Wraps one IKontaktModel as a read-only list row for the customer tab. The constructor copies the
 * names, phone, fax, and the company's name, city, street and postal code into get-only
 * properties, while the number is read from the model on each access. Attributes on each property
 * take the column caption from Resources by key and set the list view column settings. The dialog
 * controller receives the selected row as its result, and GetModel and GetKey give callers the
 * underlying model and customer key.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts.Annotations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner.SelectKunde;

/// <summary>
/// represents the displayed KundenList of the SelectAnsprechpartner Document
/// </summary>
public sealed class KundeViewModel : WawiViewModelBase, IAnsprechpartnerViewModel
{
    #region Member

    private readonly KundeKey _customerKey;
    private readonly IKontaktModel _model;

    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="KundeViewModel"/> class.
    /// </summary>
    internal KundeViewModel(IKontaktModel customerModel)
    {
        // The model is kept so that Kundennummer and GetModel can still read it after
        // construction.
        _model = customerModel;
        _customerKey = customerModel.KundeKey;
        FirstName = customerModel.FirstName;
        LastName = customerModel.LastName;
        Telephone = customerModel.Telephone;
        Fax = customerModel.Fax;
        // A contact without a Company leaves CompanyName, City, Street and Plz null, because the
        // null-conditional access returns null instead of throwing.
        CompanyName = customerModel.Company?.Name;
        City = customerModel.Company?.City;
        Street = customerModel.Company?.Street;
        Plz = customerModel.Company?.PostalCode;
    }

    #region Properties

    [Display(ResourceType = typeof(Resources), Name = "KundeZuweisenDialog_Tabelle_Firmenname")]
    [ListViewColumnSettings(visible: true, readable: true, sortPosition: 1)]
    public string? CompanyName { get; }

    /// <summary>
    /// LastName is the only property here with a ListViewSortDirection attribute, set to ascending
    /// with 1.
    /// </summary>
    [Display(ResourceType = typeof(Resources), Name = "KundeZuweisenDialog_Tabelle_Nachname")]
    [ListViewSortDirection(ListSortDirection.Ascending, 1)]
    [ListViewColumnSettings(visible: true, readable: true, sortPosition: 2)]
    public string? LastName { get; }

    [Display(ResourceType = typeof(Resources), Name = "KundeZuweisenDialog_Tabelle_Vorname")]
    [ListViewColumnSettings(visible: true, readable: true, sortPosition: 3)]
    public string? FirstName { get; }

    [Display(ResourceType = typeof(Resources), Name = "KundeZuweisenDialog_Tabelle_Telefon")]
    [ListViewColumnSettings(visible: true, readable: true, sortPosition: 9999)]
    public string? Telephone { get; }

    [Display(ResourceType = typeof(Resources), Name = "KundeZuweisenDialog_Tabelle_Fax")]
    [ListViewColumnSettings(visible: true, readable: true, sortPosition: 9999)]
    public string? Fax { get; }

    [Display(ResourceType = typeof(Resources), Name = "KundeZuweisenDialog_Tabelle_Stadt")]
    [ListViewColumnSettings(visible: true, readable: true, sortPosition: 9999)]
    public string? City { get; }

    [Display(ResourceType = typeof(Resources), Name = "KundeZuweisenDialog_Tabelle_Strasse")]
    [ListViewColumnSettings(visible: true, readable: true, sortPosition: 9999)]
    public string? Street { get; }

    [Display(ResourceType = typeof(Resources), Name = "KundeZuweisenDialog_Tabelle_Plz")]
    [ListViewColumnSettings(visible: true, readable: true, sortPosition: 9999)]
    public string? Plz { get; }

    /// <summary>
    /// Unlike the other columns, this value is not copied in the constructor but read from the
    /// model every time the list asks for it.
    /// </summary>
    [Display(ResourceType = typeof(Resources), Name = "KundeZuweisenDialog_Tabelle_Nummer")]
    [ListViewColumnSettings(visible: true, readable: true, sortPosition: 1)]
    public string? Kundennummer => _model.Nummer;

    /// <summary>
    /// Hidden column that joins the parts with single spaces, and string.Concat treats null as
    /// empty. With no company, first name "A" and last name "B", the result is " A B" with a
    /// leading space.
    /// </summary>
    [ListViewColumnSettings(visible: false, readable: false, sortPosition: 9999)]
    public string DisplayName => string.Concat(CompanyName, " ", FirstName, " ", LastName);

    #endregion

    #region Public Methods

    /// <summary>
    /// Returns the same model instance that was passed to the constructor.
    /// </summary>
    public IKontaktModel GetModel()
    {
        return _model;
    }

    #endregion

    #region Internal Methods

    /// <summary>
    /// Gets the key of the underlying kunde.
    /// </summary>
    /// <returns>the key of the underlying kunde</returns>
    internal KundeKey GetKey()
    {
        // Returns the key read from the model at construction, not the model's current KundeKey.
        return _customerKey;
    }

    #endregion
}
