/*
 * Drives a checkable list of ticket groups. The data source loads the current user's groups
 * through GruppeService and keeps those that pass AnyChildVisible. Each row's Checked and
 * Unchecked events update the view model's display tokens and raise GruppeAdded or GruppeRemoved.
 * A create button appears only while the search text names no listed group. Creating a group
 * stores it, checks it and publishes NewGruppeAddedInUnreachableView on the hub; other selectors
 * add it to their lists unchecked. The hub subscription and the search handler are removed in
 * OnClosing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;
using CYLATRO.Wawi.UserManagement.Contracts;
using Easy.MessageHub;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenSelector;

/// <summary>
/// The group picker of the ticket and mailbox dialogs: offers the groups the user may see, keeps the checked ones as the
/// selection (raising <see cref="GruppeAdded"/>/<see cref="GruppeRemoved"/>) and creates a group named as the search text.
/// </summary>
public sealed class GruppenSelectorController : WawiContentControllerBase<GruppenSelectorViewModel>
{
    private readonly IUserAccountService _userAccountService;
    private readonly IMessageHub _messageHub;
    private readonly GruppeService _gruppeService;
    private readonly ObservableDataSource<CheckableGruppeViewModel> _gruppen;
    /// <summary>
    /// Token of the hub subscription, kept so that OnClosing can unsubscribe.
    /// </summary>
    private readonly Guid _subscription;

    public GruppenSelectorController(IUserAccountService userAccountService, IMessageHub messageHub)
        : this(userAccountService, messageHub, new GruppeService())
    {
    }

    internal GruppenSelectorController(IUserAccountService userAccountService, IMessageHub messageHub, GruppeService gruppeService)
    {
        _userAccountService = userAccountService;
        _messageHub = messageHub;
        _gruppeService = gruppeService;
        // The rows come from LoadGruppen whenever the data source refreshes, so every row gets its
        // Checked and Unchecked wiring from CreateViewModel.
        _gruppen = new ObservableDataSource<CheckableGruppeViewModel>(LoadGruppen);
        ViewModel = new GruppenSelectorViewModel(_gruppen, new CreateNewGruppeCommand(this), new GruppenRemovedThroughComboBoxEditCommand(this))
        {
            CreateButtonVisibility = Visibility.Collapsed,
        };
        ViewModel.SearchExpressionChanged += OnSearchExpressionChanged;
        // Groups created in another selector arrive here. They are added unchecked, because only
        // CreateGruppe checks the row it creates. If this instance also receives its own message,
        // AddGruppe finds the row by key and adds nothing.
        _subscription = _messageHub.Subscribe<NewGruppeAddedInUnreachableView>(message => AddGruppe(message.Gruppe));
    }

    internal event EventHandler<CheckableGruppeViewModel> GruppeAdded;

    internal event EventHandler<CheckableGruppeViewModel> GruppeRemoved;

    /// <summary>Loads the groups offered (the dialogs call it before they show a selection).</summary>
    internal Task LoadDatasourceAsync() => _gruppen.RefreshDataAsync();

    /// <summary>Checks the groups with these keys in addition to the checked ones.</summary>
    internal void AddGruppenToSelection(IEnumerable<LabelKey> gruppeKeys)
    {
        // The keys are turned into a list once, so the lambda does not enumerate the caller's
        // sequence again for each row. Keys that match no row are ignored.
        var keys = gruppeKeys.ToList();
        foreach (var gruppe in _gruppen.Where(g => keys.Contains(g.GruppeKey)))
        {
            gruppe.IsChecked = true;
        }
    }

    /// <summary>Makes exactly the groups with these keys the checked ones.</summary>
    internal void ReplaceSelection(IEnumerable<LabelKey> gruppeKeys)
    {
        var keys = gruppeKeys.ToList();
        // Every row is set, so an empty key list leaves no row checked.
        foreach (var gruppe in _gruppen)
        {
            gruppe.IsChecked = keys.Contains(gruppe.GruppeKey);
        }
    }

    internal void ReplaceSelection(List<GruppeModel> gruppen) => ReplaceSelection(gruppen.Select(g => g.GruppeKey));

    /// <summary>
    /// Example: with a listed group " Support", the text "support " cannot be created, because both
    /// sides are trimmed and compared ignoring case. Null, empty or blank text can never be
    /// created.
    /// </summary>
    internal bool CanCreateGruppe(string name) =>
        !string.IsNullOrWhiteSpace(name) && _gruppen.All(g => !string.Equals(g.DisplayText?.Trim(), name.Trim(), StringComparison.OrdinalIgnoreCase));

    /// <summary>Stores a new top-level group named <paramref name="name"/>, checks it and tells the other open views about it.</summary>
    internal void CreateGruppe(string name)
    {
        // Repeats the local check, then asks the service whether the name is free, which also
        // covers groups not in this list. If either check fails, the method returns without any
        // message.
        if (!CanCreateGruppe(name) || !_gruppeService.CheckGruppeNameAvailable(name, new LabelKey()))
        {
            return;
        }

        // Created without a parent (LabelKey.NoParent).
        var gruppe = _gruppeService.CreateGruppe(name, null, LabelKey.NoParent);
        var viewModel = AddGruppe(gruppe);
        viewModel.IsChecked = true;
        ViewModel.SearchExpression = string.Empty;
        _messageHub.Publish(new NewGruppeAddedInUnreachableView(gruppe));
    }

    protected override async Task OnInitializeAsync()
    {
        // Loads only when the list is still empty, so a dialog that already called
        // LoadDatasourceAsync before showing is not loaded twice.
        if (_gruppen.Count == 0)
        {
            await LoadDatasourceAsync().ConfigureAwait(true);
        }

        await base.OnInitializeAsync().ConfigureAwait(true);
    }

    protected override void OnClosing()
    {
        // Both removals are needed so that neither the view model nor the hub keeps calling into
        // this controller after it closes.
        ViewModel.SearchExpressionChanged -= OnSearchExpressionChanged;
        _messageHub.Unsubscribe(_subscription);
        base.OnClosing();
    }

    private IEnumerable<CheckableGruppeViewModel> LoadGruppen()
    {
        var gruppen = _gruppeService.GetGruppen(_userAccountService.CurrentUser.BenutzerKey).Select(CreateViewModel).ToList();
        // The whole list is built first because AnyChildVisible receives all groups. Whether a
        // group is kept can therefore depend on the other groups, not only on the group itself.
        return gruppen.Where(g => g.AnyChildVisible(gruppen)).ToList();
    }

    private CheckableGruppeViewModel CreateViewModel(GruppeModel model)
    {
        var viewModel = new CheckableGruppeViewModel(model);
        // The lambdas capture the row itself, so the handlers get the right row whatever the
        // sender is.
        viewModel.Checked += (sender, args) => OnGruppeChecked(viewModel);
        viewModel.Unchecked += (sender, args) => OnGruppeUnchecked(viewModel);
        return viewModel;
    }

    private CheckableGruppeViewModel AddGruppe(GruppeModel gruppe)
    {
        // The lookup by key means that a group already listed, such as one this instance just
        // created, is returned as it is and not added a second time.
        var existing = _gruppen.FirstOrDefault(g => g.GruppeKey == gruppe.GruppeKey);
        if (existing is not null)
        {
            return existing;
        }

        var viewModel = CreateViewModel(gruppe);
        _gruppen.Add(viewModel);
        return viewModel;
    }

    private void OnGruppeChecked(CheckableGruppeViewModel gruppe)
    {
        ViewModel.AddToDisplayTokens(gruppe);
        GruppeAdded?.Invoke(this, gruppe);
    }

    private void OnGruppeUnchecked(CheckableGruppeViewModel gruppe)
    {
        ViewModel.RemoveFromDisplayTokens(gruppe);
        GruppeRemoved?.Invoke(this, gruppe);
    }

    private void OnSearchExpressionChanged(object sender, string searchExpression)
    {
        var canCreate = CanCreateGruppe(searchExpression);
        // Example: the text " Rechnung " with no group of that name shows the button, with
        // "Rechnung" inserted into the resource format. Blank text or an existing name hides the
        // button and empties its text.
        ViewModel.CreateButtonVisibility = canCreate ? Visibility.Visible : Visibility.Collapsed;
        ViewModel.CreateButtonText = canCreate
            ? string.Format(CultureInfo.CurrentCulture, Resources.CreateNewTicketDialog_GruppeFlyout_CreateGruppeButton_Text_WithGruppeName, searchExpression.Trim())
            : string.Empty;
    }
}
