/*
 * Drives the history panel for a customer or an order. It loads a history model from the history
 * service, turns the model's notes and history entries into view models, and keeps note edits,
 * deletions and filter changes in step with that model. Configure must run once first: it fixes
 * the save mode and context and loads the filter settings. SetKunde or SetAuftrag then attach a
 * model matching that context. In forced save mode each note change is saved through the history
 * service at once; otherwise nothing is saved here and the changes can be fetched through
 * GetUnsavedChanges. Filter changes made in the view go through the settings service and come back
 * as its SettingsChanged event, which rebuilds the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;
using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.CoreConnector.Contracts.Beschaffung;
using CYLATRO.Wawi.CoreConnector.Contracts.Kundenverwaltung;
using CYLATRO.Wawi.CoreConnector.Contracts.Retouren;
using CYLATRO.Wawi.CoreConnector.Contracts.Verkaufsverwaltung;
using CYLATRO.Wawi.CoreConnector.Contracts.Versandverwaltung;
using CYLATRO.Wawi.Editors.Contracts.Historie;
using CYLATRO.Wawi.Editors.Historie.Commands;
using CYLATRO.Wawi.Editors.Historie.InfoDialog;
using CYLATRO.Wawi.Editors.Historie.ViewModel;
using CYLATRO.Wawi.Editors.Historie.ViewModel.Filter;
using CYLATRO.Wawi.Editors.Historie.ViewModel.Items;
using CYLATRO.Wawi.Editors.Historie.ViewModel.Items.Factory;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.KundeBearbeiten;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Business.Historie;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Wawi.UserManagement.Contracts.Repository;
using CYLATRO.Wawi.Verkaufsverwaltung.Contracts.Auftragsdetails;

namespace CYLATRO.Wawi.Editors.Historie;

internal class HistorieEditorController
    : WawiContentControllerBase<HistorieViewModel>, IHistorieEditorController
{
    private readonly HistorySettingsService _settingsService;
    private readonly HistoryItemViewModelFactory _vmFactory;
    private readonly IKundenHistorieService _historieService;
    private readonly IUserAccountService _userAccountService;
    private readonly IBenutzerDataGateway _benutzerDataGateway;
    private HistorieModelBase _model;
    /// <summary>
    /// Stays null until Configure loads it; until then BuildInitialViewModels falls back to the
    /// default MaxHistoryCount.
    /// </summary>
    private HistorieFilterSettings _filterSettings = null; // will be loaded on Configure()
    /// <summary>
    /// Configure refuses to run once this holds anything other than Unknown, and SetKunde and
    /// SetAuftrag each demand their own context, so Configure has to come before either of them.
    /// </summary>
    private HistoryContext _context = 0;
    /// <summary>
    /// Overwritten by Configure; with Forced, deletions and finished edits are saved immediately.
    /// </summary>
    private NotizSaveMode _saveMode = NotizSaveMode.Forced;
    /// <summary>
    /// Set only by SetKunde, so Reload does nothing while the controller works in the order
    /// context.
    /// </summary>
    private CYLATRO.Data.Contracts.Keys.KundeKey _currentKunde;

    public HistorieEditorController(
        IKundenHistorieService historieService,
        IUserAccountService userAccountService,
        HistorySettingsService settingsService,
        IBenutzerDataGateway benutzerDataGateway,
        IKundenverwaltungCoreConnector kundeConnector,
        IVerkaufsverwaltungCoreConnector verkaufsConnector,
        IRetourenCoreConnector retoureConnector,
        IRechnungCoreConnector rechnungsConnector,
        IRechnungskorrekturCoreConnector rechnungskorrekturConnector,
        IKundeBearbeitenDialogService kundeBearbeitenDialogService,
        IVersandverwaltungCoreConnector versandverwaltungCoreConnector,
        IAuftragsdetailsDialogService auftragsdetailsDialogService,
        IBeschaffungCoreConnector einkaufCoreConnector,
        IInfoDialogService infoDialogService,
        IMessageWindowService messageWindowService
    )
    {
        _historieService = historieService;
        _userAccountService = userAccountService;
        _benutzerDataGateway = benutzerDataGateway;
        _settingsService = settingsService;

        // The current user's key and the delete-all permission are read once here and passed to
        // the item factory.
        var currentUserKey = userAccountService.CurrentUser.BenutzerKey;
        var isUserAllowedToDeleteAll = userAccountService.AuthorizeCurrentUser(BenutzerRecht.Kundenverwaltung_Historie_UserAllowedToDeleteAll);

        var commands = new NotizCommands(
            this,
            kundeConnector,
            verkaufsConnector,
            retoureConnector,
            rechnungsConnector,
            rechnungskorrekturConnector,
            kundeBearbeitenDialogService,
            versandverwaltungCoreConnector,
            auftragsdetailsDialogService,
            einkaufCoreConnector,
            infoDialogService,
            messageWindowService
        );
        _vmFactory = new HistoryItemViewModelFactory(commands, currentUserKey, isUserAllowedToDeleteAll);

        var filterVm = new FilterSettingsViewModel();
        ViewModel = new HistorieViewModel(filterVm, commands);
    }

    public bool HasItemInEditMode
        => ViewModel.List.HasItemsInEditMode;

    public bool HasModelAttached
        => _model != null;

    /// <summary>
    /// Needs a model attached through SetKunde or SetAuftrag. The note is added to the model first,
    /// then gets a view model that is subscribed so its edits flow back into that model.
    /// </summary>
    public void AddNotiz()
    {
        var notiz = _model.AddNewNotiz();
        var notizVm = _vmFactory.Create(notiz);
        SubscribeNotiz(notizVm);
        ViewModel.List.Add(notizVm);

        // this can either request the Controller to become visible, or it is currently
        // not visible and will become visible when making changes.
        // to use a smooth animation we need to ensure the View has become visible before
        // switching to edit mode, otherwise it will "jump" immediately when visible
        // this is done by by using DispatcherPriority.Render to ensure this is fired
        // together with the update of the UI
        Dispatcher.CurrentDispatcher.Invoke(() => { notizVm.EditModeEnabled = true; }, DispatcherPriority.Render);
    }

    /// <summary>
    /// Null is ignored. Unsubscribing first keeps the removed view model from pushing edits into
    /// the model; outside forced mode nothing is saved here.
    /// </summary>
    public void DeleteNotiz(NotizViewModel notizVm)
    {
        if (notizVm != null)
        {
            UnsubscribeNotiz(notizVm);
            ViewModel.List.Remove(notizVm);
            _model.RemoveNotiz(notizVm.Model);

            if (_saveMode == NotizSaveMode.Forced)
            {
                _historieService.Save(_model);
            }
        }
    }

    protected override void OnInitialize()
    {
        _settingsService.SettingsChanged += OnServiceFilterSettingsChanged;
        ViewModel.FilterSettings.FilterSettingsChanged += OnViewModelFilterSettingsChanged;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            _settingsService.SettingsChanged -= OnServiceFilterSettingsChanged;
            ViewModel.FilterSettings.FilterSettingsChanged -= OnViewModelFilterSettingsChanged;

            GC.SuppressFinalize(this);
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Saving through the service leads to its SettingsChanged event, so the actual reload happens
    /// in OnServiceFilterSettingsChanged rather than here.
    /// </summary>
    private async void OnViewModelFilterSettingsChanged(HistorieFilterSettings settings)
    {
        await _settingsService.Save(_context, settings);
    }

    /// <summary>
    /// Ignores the event while no model is attached, when it is for another context, or when the
    /// settings equal those already held. Otherwise it re-runs SetKunde or SetAuftrag with the
    /// current keys, which builds a fresh model under the new filter and hands over uncommitted
    /// changes. Models whose key is still new are not reloaded.
    /// </summary>
    private void OnServiceFilterSettingsChanged(HistorySettingsChangedEventArgs args)
    {
        if (_model == null || _context != args.Context || Equals(_filterSettings, args.Settings))
        {
            return;
        }

        _filterSettings = args.Settings;
        ViewModel.FilterSettings.Update(args.Settings);

        switch (_model)
        {
            case KundenHistorieModel kundenModel when !kundenModel.KundeKey.IsNew():
                SetKunde(kundenModel.KundeKey);
                break;

            case AuftragsHistorieModel auftragsModel when !auftragsModel.AuftragKey.IsNew():
                SetAuftrag(auftragsModel.AuftragKey, auftragsModel.KundeKey);
                break;
        }
    }

    /// <summary>
    /// Runs when a note finishes editing. The model reports whether the text really changed, and
    /// only a real change in forced mode is saved, so closing the editor without edits writes
    /// nothing.
    /// </summary>
    private void NotizEditModeChanged(object sender, NotizViewModelEventArgs e)
    {
        var changed = _model.UpdateNotizText(e.Model, e.ViewModel.Text);
        if (changed && _saveMode == NotizSaveMode.Forced)
        {
            _historieService.Save(_model);
        }
    }

    private void BuildInitialViewModels(HistorieModelBase model)
    {
        var notizen = _model.Notizen
            .Select(_vmFactory.Create);
        // Entries the factory cannot map come back as null and are dropped here.
        var entriesVms = _model.HistorieEntries
            .Select(_vmFactory.Create)
            .Where(x => x != null);

        var maxHistoryCount = _filterSettings?.MaxHistoryCount ?? HistorieFilterSettings.Default.MaxHistoryCount;
        // Union also drops duplicates by their equality; the rest is sorted newest first and cut
        // at the limit. For example, 30 entries and 5 notes with a limit of 20 keep only the 20
        // most recent items.
        var totalVms = entriesVms
            .Union(notizen)
            .OrderByDescending(v => v.CreatedAt)
            .Take(maxHistoryCount)
            .ToList();

        // cleanup
        foreach (var oldNotiz in ViewModel.List.Notizen)
        {
            // Old note view models are detached before the list is replaced, so they can no longer
            // write into the new model.
            UnsubscribeNotiz(oldNotiz);
        }

        var vm = new HistorieListViewModel();
        vm.Init(totalVms);
        ViewModel.List = vm; // announces NotizenToShow, so this will automatically update

        // Only notes that survived the limit are subscribed.
        foreach (var notiz in totalVms.OfType<NotizViewModel>())
        {
            SubscribeNotiz(notiz);
        }
    }

    private void OnNotizStartEditing(object sender, NotizViewModelEventArgs e)
    {
        ViewModel.EditedNotiz = e.ViewModel;
    }

    private void SubscribeNotiz(NotizViewModel notiz)
    {
        notiz.StartEditing += OnNotizStartEditing;
        notiz.FinishedEditing += NotizEditModeChanged;
    }

    private void UnsubscribeNotiz(NotizViewModel notiz)
    {
        notiz.StartEditing -= OnNotizStartEditing;
        notiz.FinishedEditing -= NotizEditModeChanged;
    }

    /// <summary>
    /// Must run once before SetKunde or SetAuftrag; a second call throws. The filter settings are
    /// awaited from the settings service, which caches them per context.
    /// </summary>
    public async Task Configure(NotizSaveMode saveMode, HistoryContext context, bool readOnly = false)
    {
        if (_context != HistoryContext.Unknown)
        {
            throw new InvalidOperationException("Cannot configure twice");
        }

        _saveMode = saveMode;
        _context = context;
        ViewModel.Commands.SetContext(context);

        _filterSettings = await _settingsService.Get(context);
        ViewModel.FilterSettings.Update(_filterSettings);

        ViewModel.IsReadOnly = readOnly;
    }

    public void SetReadOnly(bool readOnly)
    {
        ViewModel.IsReadOnly = readOnly;
    }

    /// <summary>
    /// Throws unless configured for the Kunde context. Uncommitted changes are taken from the
    /// previous model before it is replaced and handed to the new one through InheritChanges.
    /// </summary>
    public void SetKunde(CYLATRO.Data.Contracts.Keys.KundeKey currentKunde)
    {
        if (_context != HistoryContext.Kunde)
        {
            throw new InvalidOperationException();
        }

        _currentKunde = currentKunde;
        var uncommittedChanged = _model?.GetUncommittedChanges();
        var benutzerKey = _userAccountService.CurrentUser.BenutzerKey;
        // The current user's display name is looked up again for each new model.
        var benutzerShortDisplay = _benutzerDataGateway.GetBenutzerByKey(benutzerKey).BenutzerDisplayName;
        var neuesModel = _historieService.CreateKundenModel(currentKunde, benutzerKey, benutzerShortDisplay, _filterSettings, null);
        _model = neuesModel;
        if (uncommittedChanged != null)
        {
            _model.InheritChanges(uncommittedChanged);
        }
        BuildInitialViewModels(_model);

        // The panel is enabled only for a customer that already exists.
        ViewModel.IsEnabled = neuesModel.KundeKey.IsExisting;
    }

    /// <summary>
    /// Rebuilds from the last customer passed to SetKunde and does nothing before that call.
    /// </summary>
    public void Reload()
    {
        if (_currentKunde != null)
        {
            SetKunde(_currentKunde);
        }
    }

    /// <summary>
    /// Order counterpart of SetKunde, with the same hand-over of uncommitted changes. It throws
    /// unless configured for the Auftrag context and does not record the customer for Reload.
    /// </summary>
    public void SetAuftrag(CYLATRO.Data.Contracts.Keys.VerkaufAuftragKey currentAuftrag, CYLATRO.Data.Contracts.Keys.KundeKey currentKunde)
    {
        if (_context != HistoryContext.Auftrag)
        {
            throw new InvalidOperationException();
        }

        var uncommittedChanged = _model?.GetUncommittedChanges();
        var benutzerKey = _userAccountService.CurrentUser.BenutzerKey;
        var benutzerShortDisplay = _benutzerDataGateway.GetBenutzerByKey(benutzerKey).BenutzerDisplayName;
        _model = _historieService.CreateAustragsModel(currentAuftrag, currentKunde, benutzerKey, benutzerShortDisplay, _filterSettings, null);
        if (uncommittedChanged != null)
        {
            _model.InheritChanges(uncommittedChanged);
        }
        BuildInitialViewModels(_model);

        // Enabled only for a positive order number; a null order yields null, which compares as
        // false.
        ViewModel.IsEnabled = currentAuftrag?.kAuftrag > 0;
    }

    /// <summary>
    /// Returns NotizenChangeSet.Empty while no model is attached.
    /// </summary>
    public NotizenChangeSet GetUnsavedChanges()
    {
        return _model == null
            ? NotizenChangeSet.Empty
            : _model.GetUncommittedChanges();
    }
}
