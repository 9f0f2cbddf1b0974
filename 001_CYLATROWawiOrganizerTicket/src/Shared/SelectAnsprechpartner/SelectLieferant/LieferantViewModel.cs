/*
 * Wraps one LieferantModel as a read-only row for the supplier tab. The constructor copies the
 * names, phone, fax, mail address, and the company's name, city, street and postal code into
 * get-only properties. Attributes on each property give its caption from Resources and its list
 * view column settings. The dialog controller receives the selected row as its result, and
 * GetModel and GetKey give callers the underlying model and supplier key. Unlike the customer row,
 * it has a mail column and no number column.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts.Annotations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Lieferant;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner.SelectLieferant;

/// <summary>
/// represents the displayed LieferantenList of the SelectAnsprechpartner Document
/// </summary>
public sealed class LieferantViewModel : WawiViewModelBase, IAnsprechpartnerViewModel
{
    #region Member

    private readonly LieferantKey _lieferantKey;
    private readonly LieferantModel _model;

    #endregion

    internal LieferantViewModel(LieferantModel lieferantModel)
    {
        // The model is kept only for GetModel, because every shown value is copied below.
        _model = lieferantModel;
        _lieferantKey = lieferantModel.LieferantKey;
        FirstName = lieferantModel.FirstName;
        LastName = lieferantModel.LastName;
        Telephone = lieferantModel.Telephone;
        Fax = lieferantModel.Fax;
        // A supplier without a Company leaves CompanyName, City, Street and Plz null instead of
        // throwing.
        CompanyName = lieferantModel.Company?.Name;
        City = lieferantModel.Company?.City;
        Street = lieferantModel.Company?.Street;
        Plz = lieferantModel.Company?.PostalCode;
        MailAdress = lieferantModel.MailAdress;
    }

    #region Properties

    [Display(ResourceType = typeof(Resources), Name = "KundeZuweisenDialog_Tabelle_Firmenname")]
    [ListViewColumnSettings(visible: true, readable: true, sortPosition: 1)]
    public string? CompanyName { get; }

    /// <summary>
    /// LastName is the only property with a ListViewSortDirection attribute, set to ascending with
    /// 1.
    /// </summary>
    [Display(ResourceType = typeof(Resources), Name = "KundeZuweisenDialog_Tabelle_Nachname")]
    [ListViewSortDirection(ListSortDirection.Ascending, 1)]
    [ListViewColumnSettings(visible: true, readable: true, sortPosition: 2)]
    public string? LastName { get; }

    [Display(ResourceType = typeof(Resources), Name = "KundeZuweisenDialog_Tabelle_Vorname")]
    [ListViewColumnSettings(visible: true, readable: true, sortPosition: 3)]
    public string? FirstName { get; }

    [Display(ResourceType = typeof(Resources), Name = "KundeZuweisenDialog_Tabelle_MailAdresse")]
    [ListViewColumnSettings(visible: true, readable: true, sortPosition: 9999)]
    public string? MailAdress { get; }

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
    /// Hidden column that joins the parts with single spaces, and null parts count as empty.
    /// Company "X" with no first name and last name "Y" gives "X  Y" with two spaces.
    /// </summary>
    [ListViewColumnSettings(visible: false, readable: false, sortPosition: 9999)]
    public string DisplayName => string.Concat(CompanyName, " ", FirstName, " ", LastName);

    #endregion

    #region Public Methods

    public LieferantModel GetModel()
    {
        return _model;
    }

    #endregion

    #region Internal Methods

    /// <summary>
    /// Gets the key of the underlying lieferant.
    /// </summary>
    /// <returns>the key of the underlying lieferant</returns>
    internal LieferantKey GetKey()
    {
        // Returns the key read from the model at construction, not the model's current value.
        return _lieferantKey;
    }

    #endregion
}
