/*
 * Drives the address editor. It loads salutations and address types, sets up the location
 * sub-controller from the given address or an empty one, and keeps the UstId status on
 * UstidPruefungViewModel current. InitAdresse and InitKundeKey store the inputs that OnInitialize
 * and the status check read later. The status is recomputed after initialization, whenever the
 * address view model signals an UstId change, and when the city, ZIP or street changes while an
 * UstId is present. UstidPruefen passes the current address and a country derived from the
 * customer's KundeVonFirma to the validation dialog service.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;
using CYLATRO.Data.Contracts.TransferObjects.KundenVerwaltung.VatCheck;
using cylatroDatabase.classes.cylatroDBClasses;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Editors.Adressen.Model;
using CYLATRO.Wawi.Editors.Adressen.UstId;
using CYLATRO.Wawi.Editors.Adressen.UstId.ViewModel;
using CYLATRO.Wawi.Editors.Adressen.ViewModel;
using CYLATRO.Wawi.Editors.Contracts.Adresse;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.Repository;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.VatCheck.Dialog;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts;
using System.ComponentModel;

namespace CYLATRO.Wawi.Editors.Adressen;

internal sealed class AdresseEditorController : WawiContentControllerBase<AdresseEditorViewModel>, IUstIdPruefungController
{
    private readonly IAddressLocationController _locationController;
    private readonly IAdresseEditorModel _model;
    /// <summary>
    /// Set once through InitAdresse; when it is null, OnInitialize starts from an empty
    /// AdresseViewModel.
    /// </summary>
    private ITypisierteAdresse _adresse;
    private KundeKey _kundeKey;
    private readonly IUstIdValidationDialogService _ustIdValidationDialogService;
    private readonly IUstIdValidationDataGateway _ustIdValidationDataGateway;
    private readonly IKundeDataGateway _kundeDataGateway;

    public AdresseEditorController(
        IAddressLocationController locationController,
        IAdresseEditorModel model,
        IUstIdValidationDialogService ustIdValidationDialogService,
        IUstIdValidationDataGateway ustIdValidationDataGateway, IKundeDataGateway _kundeDataGateway)
    {
        model.ArgumentNotNull(nameof(model));

        _locationController = locationController;
        _model = model;
        _ustIdValidationDialogService = ustIdValidationDialogService;
        _ustIdValidationDataGateway = ustIdValidationDataGateway;
        this._kundeDataGateway = _kundeDataGateway;
        // The status view model exists from construction, so CheckUstIdStatus can update it during
        // OnInitialize.
        ViewModel = new AdresseEditorViewModel
        {
            UstidPruefungViewModel = new UstidPruefungViewModel(new UstidPruefenCommand(this))
        };
    }
    public IUstidPruefungViewModel UstidPruefungViewModel => ViewModel.UstidPruefungViewModel;
    /// <summary>
    /// Enables the dialog's confirm command; returns false while no address view model exists or
    /// while its validation fails.
    /// </summary>
    public bool IsCurrentAdresseValid()
    {
        return ViewModel.CurrentAdresseViewModel != null &&
               ViewModel.CurrentAdresseViewModel.Validate();
    }

    protected override void OnInitialize()
    {
        base.OnInitialize();

        var sessionData = _model.GetSessionData();
        ViewModel.VerfuegbareAnreden = sessionData.Anreden.ToList();
        ViewModel.VerfuegbareAdresstypen = sessionData.Adresstypen.ToList();
        // The location controller is initialized before InitLocation or ClearLocation, so its
        // country list and change handlers are in place when the fields are filled.
        _locationController.Initialize();

        if (_adresse != null)
        {
            // Filling the location first lets the mapper attach an already populated location view
            // model to the address view model.
            _locationController.InitLocation(_adresse);
            var adresseVm = AdresseViewModelMapper.MapToAdresseViewModel(_adresse, _locationController.ViewModel);
            // Subscribed before being made current, so Dispose can later detach from the same
            // instance through CurrentAdresseViewModel.
            SubscribeToAdresseViewModel(adresseVm);
            ViewModel.CurrentAdresseViewModel = adresseVm;
        }
        else
        {
            _locationController.ClearLocation();
            var neueAdresseVm = new AdresseViewModel
            {
                Location = _locationController.ViewModel
            };
            SubscribeToAdresseViewModel(neueAdresseVm);
            ViewModel.CurrentAdresseViewModel = neueAdresseVm;
        }

        // Runs after CurrentAdresseViewModel is set, because CheckUstIdStatus reads it without a
        // null check.
        CheckUstIdStatus();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Detaches from the view model subscribed in OnInitialize; a null view model is
            // ignored.
            UnsubscribeFromAdresseViewModel(ViewModel.CurrentAdresseViewModel);
            GC.SuppressFinalize(this);
        }

        base.Dispose(disposing);
    }

    internal void InitAdresse(ITypisierteAdresse adresse)
    {
        // Accepts only one non-null address per instance, and it must be set before OnInitialize
        // to be loaded.
        if (_adresse != null) throw new InvalidOperationException("Already initialized");
        _adresse = adresse;
    }

    public void InitKundeKey(KundeKey kundeKey)
    {
        if (_kundeKey != null) throw new InvalidOperationException("Already initialized");
        _kundeKey = kundeKey;
    }

    public void InitDisplayOptions(AdresseEditorOptions options)
    {
        ViewModel.ShowAdressTyp = options.AllowAddressTypeEditing;
        ViewModel.ShowVatId = options.DisplayUmsatzsteuerId;
        ViewModel.ShowGln = options.DisplayGln;
        ViewModel.EnableCountry = options.EnableLand;
        ViewModel.EnableState = options.EnableBundesland;
    }

    internal ITypisierteAdresse GetCurrentAdresse()
    {
        return AdresseViewModelMapper.MapToAdresse(ViewModel.CurrentAdresseViewModel);
    }

    private void SubscribeToAdresseViewModel(IAdresseViewModel vm)
    {
        vm.UstIdStatusChanged += OnUstIdChanged;
        if (vm.Location != null) vm.Location.PropertyChanged += OnAdressenPropertyChanged;
    }

    private void UnsubscribeFromAdresseViewModel(IAdresseViewModel vm)
    {
        if (vm == null)
            return;

        vm.UstIdStatusChanged -= OnUstIdChanged;
        if (vm.Location != null)
            vm.Location.PropertyChanged -= OnAdressenPropertyChanged;
    }

    private void OnAdressenPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Without an UstId there is no stored check to compare against, so location edits are
        // ignored.
        if (string.IsNullOrEmpty(ViewModel.CurrentAdresseViewModel?.UmstId))
            return;

        // nameof yields only the last member name, so this matches the location view model's City,
        // ZipCode and Street notifications; state and country edits trigger no recheck.
        if (e.PropertyName == nameof(ViewModel.CurrentAdresseViewModel.Location.City) ||
            e.PropertyName == nameof(ViewModel.CurrentAdresseViewModel.Location.ZipCode) ||
            e.PropertyName == nameof(ViewModel.CurrentAdresseViewModel.Location.Street))
        {
            CheckUstIdStatus();
        }
    }

    private void OnUstIdChanged(object sender, EventArgs e)
    {
        CheckUstIdStatus();
    }

    private void CheckUstIdStatus()
    {
        if (ViewModel.UstidPruefungViewModel == null)
            return;

        var ustId = ViewModel.CurrentAdresseViewModel.UmstId;

        var validationData = _ustIdValidationDataGateway.GetVatValidation(_kundeKey, ustId);

        // If there is no stored check for this customer and UstId, or the check has no positive
        // customer id, the status is cleared.
        if (validationData?.KundeKey == null || validationData.KundeKey.kKunde <= 0)
        {
            ViewModel.UstidPruefungViewModel.ResetStatus();
            return;
        }

        if (!validationData.ValidationSuccess)
        {
            ViewModel.UstidPruefungViewModel.SetInvalid();
            return;
        }

        var isOutdated = false;

        // Address drift is checked only when the result carries address data and the option
        // AddressVerification_CheckForDataChanges is on; otherwise a successful check shows as
        // success.
        if (validationData.ValidationData != null &&
            cylatroOptionsList.GetFromDbBoolNumeric(cylatroOptionsList.Keys.AddressVerification_CheckForDataChanges))
        {
            isOutdated = !CompareAdresses(ViewModel.CurrentAdresseViewModel, validationData.ValidationData);
        }

        if (!isOutdated)
        {
            ViewModel.UstidPruefungViewModel.SetSuccess(validationData.ValidationDate);
        }
        else
        {
            ViewModel.UstidPruefungViewModel.SetOutdated(validationData.ValidationDate, validationData.ValidationData);
        }
    }

    /// <summary>
    /// Returns true when city, ZIP and street equal the validated data; Firma counts only when the
    /// customer has one. Example: empty Firma, city A, ZIP B and street C against data with city A,
    /// ZIP B and street D gives false, so the status becomes outdated.
    /// </summary>
    private bool CompareAdresses(IAdresseViewModel kundenDaten, UstIdValidationDataDto data)
    {
        return (string.IsNullOrEmpty(kundenDaten.Firma) || data.Firma == kundenDaten.Firma) &&
               data.Ort == kundenDaten.Location.City &&
               data.Plz == kundenDaten.Location.ZipCode &&
               data.Strasse == kundenDaten.Location.Street;
    }

    public async Task UstidPruefen()
    {
        var currentAddress = ViewModel.CurrentAdresseViewModel;
        var selectedAdresse = GetCurrentAdresse();

        // A customer without KundeVonFirma is treated as FirmaKey.Empty.
        var adresseKundeKey = _kundeDataGateway.GetKunde(_kundeKey).KundeVonFirma ?? FirmaKey.Empty;

        // The company's country is preferred; when that lookup returns null, the current user's
        // default country is used.
        var defaultCountryFinaKey = _locationController.GetCountryForFirmaKey(adresseKundeKey) ??
                                    _locationController.GetDefaultCountryForCurrentUser();

        // The address and UstId come from the current editor state, which may not be saved yet.
        await _ustIdValidationDialogService.Validate(UstidPruefungViewModel, _kundeKey, defaultCountryFinaKey,
            selectedAdresse, currentAddress.UmstId, adresseKundeKey);
    }
}
