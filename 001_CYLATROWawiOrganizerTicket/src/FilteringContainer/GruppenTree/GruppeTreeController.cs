/*
 * Drives the group tree of the left pane. The list-view controller gets a data source whose
 * loader, LoadGruppen, fetches the current user's groups, builds their view models and fills their
 * unread counts in one pass. Refreshes requested after a dialog save, a drop, a removal, the
 * ShowAllGruppen toggle or the NewGruppeAddedInUnreachableView message all go through that
 * list-view controller. Each change is written first and the tree is reloaded afterwards, then a
 * hub message informs other views. Selection changes are forwarded as SelectedGruppenChanged once
 * OnInitializeAsync has subscribed, and OnClosing releases that subscription along with the ones
 * made in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Contracts.Selection;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;
using CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.GruppenTree.EditGruppeDialog;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenSelector;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;
using CYLATRO.Wawi.UserManagement.Contracts;
using Easy.MessageHub;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.GruppenTree;

/// <summary>
/// The group tree of the left pane: shows the groups (with the built-in group of the tickets without one) and their
/// unread tickets, raises <see cref="SelectedGruppenChanged"/>; adds, edits, removes and moves groups and puts dropped
/// tickets into a group, storing each change through <see cref="GruppeService"/>.
/// </summary>
public sealed class GruppeTreeController : WawiContentControllerBase<GruppenTreeViewModel>
{
    private readonly IListViewController<CheckableGruppeViewModel> _gruppenListViewController;
    private readonly IUserAccountService _userAccountService;
    private readonly IMessageWindowService _messageWindowService;
    private readonly IDialogWindowService _dialogWindowService;
    private readonly IMessageHub _messageHub;
    private readonly GruppeService _gruppeService;
    /// <summary>
    /// The tree's data; the methods here enumerate it to reach the groups currently loaded, i.e.
    /// the view models last produced by LoadGruppen.
    /// </summary>
    private readonly ObservableDataSource<CheckableGruppeViewModel> _gruppen;
    /// <summary>
    /// Token of the hub subscription made in the constructor, needed to unsubscribe in OnClosing.
    /// </summary>
    private readonly Guid _subscription;
    private IDisposable _selectionSubscription;
    /// <summary>
    /// Read mode last passed to SetTicketGelesenmodus; it decides the per-user flag sent when
    /// unread tickets are counted, and holds the enum's default value until that call.
    /// </summary>
    private TicketGelesenmodus _gelesenmodus;

    /// <summary>
    /// The public constructor creates its own GruppeService; the internal one lets a service be
    /// passed in.
    /// </summary>
    public GruppeTreeController(
        IListViewController<CheckableGruppeViewModel> gruppenListViewController,
        IUserAccountService userAccountService,
        IMessageWindowService messageWindowService,
        IDialogWindowService dialogWindowService,
        IMessageHub messageHub)
        : this(gruppenListViewController, userAccountService, messageWindowService, dialogWindowService, messageHub, new GruppeService())
    {
    }

    internal GruppeTreeController(
        IListViewController<CheckableGruppeViewModel> gruppenListViewController,
        IUserAccountService userAccountService,
        IMessageWindowService messageWindowService,
        IDialogWindowService dialogWindowService,
        IMessageHub messageHub,
        GruppeService gruppeService)
    {
        _gruppenListViewController = gruppenListViewController;
        _userAccountService = userAccountService;
        _messageWindowService = messageWindowService;
        _dialogWindowService = dialogWindowService;
        _messageHub = messageHub;
        _gruppeService = gruppeService;
        // LoadGruppen is the loader behind each refresh of the tree.
        _gruppen = new ObservableDataSource<CheckableGruppeViewModel>(LoadGruppen);
        _gruppenListViewController.DataSource = _gruppen;
        ViewModel = new GruppenTreeViewModel(new GruppenTreeCommands(this, userAccountService, messageWindowService), _gruppenListViewController.ViewModel);
        ViewModel.PropertyChanged += OnViewModelPropertyChanged;
        // When another view announces a new group, the tree reloads and keeps its selection.
        _subscription = _messageHub.Subscribe<NewGruppeAddedInUnreachableView>(_ => _gruppenListViewController.RefreshData(restoreSelection: true));
    }

    internal event EventHandler SelectedGruppenChanged;

    internal IReadOnlyCollection<GruppeModel> GetCurrentlySelectedGruppen() =>
        _gruppenListViewController.ViewModel.SelectedItems.Select(gruppe => gruppe.GetModel()).ToList();

    /// <summary>The given groups and all groups below them.</summary>
    internal IReadOnlyCollection<GruppeModel> GetAllSelectedGruppenAndTheirChildren(IReadOnlyCollection<GruppeModel> gruppen)
    {
        // Works on one list of all loaded groups; a group reached both as selected and as a child
        // of another selected group comes out once, e.g. A selected together with its child B
        // yields A, B.
        var all = _gruppen.ToList();
        return all.Where(gruppe => gruppen.Contains(gruppe.GetModel()))
            .SelectMany(gruppe => new[] { gruppe }.Concat(CheckableGruppeViewModel.GetChildTreeAsFlatList(all, gruppe)))
            .Select(gruppe => gruppe.GetModel())
            .Distinct()
            .ToList();
    }

    internal IEnumerable<GruppeModel> GetGruppeModels() => _gruppen.Select(gruppe => gruppe.GetModel()).ToList();

    internal void RestoreSelectedGruppen(IEnumerable<LabelKey> gruppeKeys)
    {
        // A null argument counts as no keys, so no group matches the predicate.
        var keys = gruppeKeys?.ToList() ?? new List<LabelKey>();
        _gruppenListViewController.Select(gruppe => keys.Contains(gruppe.GruppeKey));
    }

    /// <summary>Counts the unread tickets anew when the read mode of the list changes.</summary>
    internal void SetTicketGelesenmodus(TicketGelesenmodus gelesenmodus)
    {
        _gelesenmodus = gelesenmodus;
        UpdateUnreadCounts();
    }

    internal Task RefreshGruppenAsync() => _gruppenListViewController.RefreshDataAsync(restoreSelection: true);

    /// <summary>
    /// Both ticket-based updates recount every loaded group on a thread-pool thread via Task.Run.
    /// </summary>
    internal Task UpdateGruppenUnseenChangesCountForChangedTicketsAsync(IEnumerable<TicketlisteEntity> tickets) => Task.Run(UpdateUnreadCounts);

    internal Task UpdateUnreadTicketsCountForChangedTicketGruppenAsync(IEnumerable<TicketlisteEntity> tickets) => Task.Run(UpdateUnreadCounts);

    /// <summary>Adds a group in the group dialog; a single selected group (not the built-in one) is offered as its parent.</summary>
    internal void AddGruppe()
    {
        var selected = _gruppenListViewController.ViewModel.SelectedItems;
        // A parent is preselected only for exactly one selected group that is not the built-in
        // one; with none, several, or the built-in group selected, no parent is preselected.
        var parent = selected.Count == 1 && selected[0].GruppeKey != LabelKeyConstants.Default ? selected[0] : null;
        var dialogController = ControllerBuilder.CreateControllerOfType<EditGruppeDialogController>();
        // The new group starts with a fresh key, an empty name, a transparent colour (stored as no
        // colour) and no parent.
        dialogController.SetGruppeToEdit(new EditGruppeViewModel(new LabelKey(), string.Empty, Colors.Transparent, LabelKey.NoParent));
        // The built-in group is never offered as a parent.
        dialogController.SetPotentialParentGruppen(new ObservableDataSource<CheckableGruppeViewModel>(_gruppen.Where(gruppe => gruppe.GruppeKey != LabelKeyConstants.Default)));
        dialogController.SetPreselectedParentGruppe(parent);
        dialogController.FillHeader(Resources.TagAnlegenDialog_Header, Resources.TagAnlegenDialog_Subheader);
        _dialogWindowService.Show(dialogController, null, result =>
        {
            // Only the save command writes; a null result or any other command just ends, and the
            // dialog controller is disposed in every case.
            if (result?.Command is SaveGruppeCommand)
            {
                var edited = dialogController.GetViewModel();
                var gruppe = _gruppeService.CreateGruppe(edited.GruppeToEdit.DisplayText, ToHex(edited.GruppeToEdit.Color), ParentOf(edited));
                _gruppenListViewController.RefreshData(restoreSelection: true);
                // The created group is published so that subscribers to
                // NewGruppeAddedInUnreachableView can reload.
                _messageHub.Publish(new NewGruppeAddedInUnreachableView(gruppe));
            }

            dialogController.Dispose();
        });
    }

    /// <summary>Edits name, colour and parent of a group; neither the group itself nor one below it can become its parent.</summary>
    internal void EditGruppe(CheckableGruppeViewModel gruppe)
    {
        var all = _gruppen.ToList();
        // Candidates exclude the built-in group, the group itself and every group below it, so an
        // edit cannot create a cycle: for A with child B, neither A nor B may become A's parent.
        var below = CheckableGruppeViewModel.GetChildTreeAsFlatList(all, gruppe);
        var dialogController = ControllerBuilder.CreateControllerOfType<EditGruppeDialogController>();
        dialogController.SetGruppeToEdit(new EditGruppeViewModel(gruppe.GruppeKey, gruppe.DisplayText, ToColor(gruppe.ColorHex?.ColorString), gruppe.Parent));
        dialogController.SetPotentialParentGruppen(new ObservableDataSource<CheckableGruppeViewModel>(
            all.Where(candidate => candidate.GruppeKey != LabelKeyConstants.Default && candidate.GruppeKey != gruppe.GruppeKey && !below.Contains(candidate))));
        // The current parent is preselected only when it is set and not a new key; SingleOrDefault
        // expects at most one loaded group with that key.
        dialogController.SetPreselectedParentGruppe(all.SingleOrDefault(candidate => gruppe.Parent is not null && !gruppe.Parent.IsNew() && candidate.GruppeKey == gruppe.Parent));
        dialogController.FillHeader(string.Format(CultureInfo.CurrentCulture, Resources.TagBearbeitenDialog_Header, gruppe.DisplayText), Resources.TagBearbeitenDialog_Subheader);
        _dialogWindowService.Show(dialogController, null, result =>
        {
            if (result?.Command is SaveGruppeCommand)
            {
                var edited = dialogController.GetViewModel();
                // Saved under the group's existing key, so a rename or move keeps the same group.
                _gruppeService.EditGruppe(gruppe.GruppeKey, edited.GruppeToEdit.DisplayText, ToHex(edited.GruppeToEdit.Color), ParentOf(edited));
                _gruppenListViewController.RefreshData(restoreSelection: true);
                _messageHub.Publish(new Events.TicketGruppenChangedMessage(true));
            }

            dialogController.Dispose();
        });
    }

    /// <summary>The built-in group and groups the user may not see cannot be removed.</summary>
    internal bool CanRemoveSelectedGruppen()
    {
        var selected = _gruppenListViewController.ViewModel.SelectedItems;
        // An empty selection cannot be removed, and one built-in or not-permitted group in the
        // selection blocks the whole removal.
        return selected.Count > 0 && selected.All(gruppe => gruppe.GruppeKey != LabelKeyConstants.Default && gruppe.IsPermittedToCurrentUser);
    }

    /// <summary>After the user confirms, removes the selected groups with their subgroups.</summary>
    internal void RemoveSelectedGruppen()
    {
        // Checked again because this method can be called without going through
        // CanRemoveSelectedGruppen.
        if (!CanRemoveSelectedGruppen())
        {
            return;
        }

        // The selection is copied before the question, so the keys removed are the ones that were
        // selected when the user was asked.
        var selected = _gruppenListViewController.ViewModel.SelectedItems.ToList();
        if (_messageWindowService.ShowMessage(Resources.Gruppe_Löschen_Abfrage_Text, Resources.Gruppe_Löschen_Abfrage_Titel, MessageBoxButton.YesNo,
                MessageBoxIcon.Question, DialogResult.No) != DialogResult.Yes)
        {
            return;
        }

        _gruppeService.RemoveGruppen(selected.Select(gruppe => gruppe.GruppeKey).ToList());
        // The selection is cleared and the reload does not restore it, so the removed groups are
        // not selected again.
        _gruppenListViewController.UnSelectAll();
        _gruppenListViewController.RefreshData();
        _messageHub.Publish(new Events.TicketGruppenChangedMessage(false));
    }

    /// <summary>The parent dragged groups get: the target, or, when dropped beside it, the target's parent (null: top level).</summary>
    internal CheckableGruppeViewModel GetParentForDrop(CheckableGruppeViewModel target, bool besideTarget) =>
        !besideTarget ? target : _gruppen.FirstOrDefault(gruppe => target.Parent is not null && !target.Parent.IsNew() && gruppe.GruppeKey == target.Parent);

    /// <summary>Moves the groups under <paramref name="newParent"/> (null: to the top level).</summary>
    internal void ChangeParentOfGruppen(CheckableGruppeViewModel newParent, IReadOnlyCollection<CheckableGruppeViewModel> gruppen)
    {
        // A null parent is sent as LabelKey.NoParent.
        _gruppeService.ChangeGruppeParent(newParent?.GruppeKey ?? LabelKey.NoParent, gruppen.Select(gruppe => gruppe.GruppeKey).ToList());
        _gruppenListViewController.RefreshData(restoreSelection: true);
        _messageHub.Publish(new Events.TicketGruppenChangedMessage(true));
    }

    /// <summary>Puts dropped tickets into the group; with <paramref name="replace"/> it becomes their only group.</summary>
    internal void AddTicketsToGruppe(IReadOnlyCollection<TicketlisteEntity> tickets, CheckableGruppeViewModel gruppe, bool replace)
    {
        // The built-in group stands for tickets without a group, so tickets are never put into it;
        // an empty drop does nothing.
        if (tickets.Count == 0 || gruppe.GruppeKey == LabelKeyConstants.Default)
        {
            return;
        }

        _gruppeService.AddTicketsToGruppe(tickets.Select(ticket => new TicketKey(ticket.TicketKey)).ToList(), gruppe.GruppeKey, replace);
        // Counts are recomputed right away on this thread, since moving tickets changes which
        // groups hold unread tickets.
        UpdateUnreadCounts();
        _messageHub.Publish(new Events.TicketGruppenChangedMessage(true));
    }

    protected override async Task OnInitializeAsync()
    {
        // Subscribing before the first load means every selection change from then on raises
        // SelectedGruppenChanged; ConfigureAwait(true) keeps the rest on the calling context.
        _selectionSubscription = _gruppenListViewController.WhenSelectionChanged.Subscribe(OnSelectionChanged);
        await _gruppenListViewController.RefreshDataAsync().ConfigureAwait(true);
        await base.OnInitializeAsync().ConfigureAwait(true);
    }

    protected override void OnClosing()
    {
        // Undoes the property handler, the selection subscription and the hub subscription; the
        // selection subscription is null if the controller never initialised.
        ViewModel.PropertyChanged -= OnViewModelPropertyChanged;
        _selectionSubscription?.Dispose();
        _messageHub.Unsubscribe(_subscription);
        base.OnClosing();
    }

    private IEnumerable<CheckableGruppeViewModel> LoadGruppen()
    {
        // The loading panel is hidden in finally, so a failing load does not leave it showing.
        ViewModel.IsGruppeTreeLoadingPanelVisible = true;
        try
        {
            // ShowAllGruppen is read at load time, which is why toggling it triggers a reload in
            // OnViewModelPropertyChanged.
            var gruppen = CheckableGruppeViewModelFactory.GetViewModels(_gruppeService.GetGruppen(_userAccountService.CurrentUser.BenutzerKey), true, ViewModel.ShowAllGruppen);
            // Counts are set on the new view models before they are returned to the list.
            SetUnreadCounts(gruppen);
            return gruppen;
        }
        finally
        {
            ViewModel.IsGruppeTreeLoadingPanelVisible = false;
        }
    }

    private void UpdateUnreadCounts() => SetUnreadCounts(_gruppen.ToList());

    private void SetUnreadCounts(IEnumerable<CheckableGruppeViewModel> gruppen)
    {
        // The per-user flag is true only in the UmkehrungPerBenutzer read mode.
        var counts = _gruppeService.GetUngeleseneTicketsProGruppe(_userAccountService.CurrentUser.BenutzerKey, _gelesenmodus == TicketGelesenmodus.UmkehrungPerBenutzer);
        foreach (var gruppe in gruppen)
        {
            // A group missing from the result shows 0 unread tickets.
            gruppe.UnreadCount = counts.TryGetValue(gruppe.GruppeKey, out var count) ? count : 0;
        }
    }

    private void OnSelectionChanged(ItemSelectionChangedEventArgs<CheckableGruppeViewModel> args) => SelectedGruppenChanged?.Invoke(this, EventArgs.Empty);

    private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(GruppenTreeViewModel.ShowAllGruppen))
        {
            _gruppenListViewController.RefreshData(restoreSelection: true);
        }
    }

    /// <summary>
    /// The chosen parent is used only when the dialog's UseParent is set and a parent key exists;
    /// otherwise the result is NoParent.
    /// </summary>
    private static LabelKey ParentOf(EditGruppeDialogViewModel edited) =>
        edited.UseParent && edited.GruppeToEdit.ParentKey is not null ? edited.GruppeToEdit.ParentKey : LabelKey.NoParent;

    /// <summary>
    /// Transparent (alpha 0) means no colour and is stored as null; otherwise alpha is dropped,
    /// e.g. R 255, G 128, B 0 gives "#FF8000".
    /// </summary>
    private static string ToHex(Color color) => color.A == 0 ? null : $"#{color.R:X2}{color.G:X2}{color.B:X2}";

    /// <summary>
    /// Inverse of ToHex: only '#' plus six hex digits parses, e.g. "#FF8000" gives 0xFF8000, and
    /// the shifts with byte casts yield R 0xFF, G 0x80, B 0x00; null or any other form becomes
    /// Transparent, which ToHex writes back as null.
    /// </summary>
    private static Color ToColor(string hex) =>
        hex is { Length: 7 } && hex[0] == '#' && int.TryParse(hex.AsSpan(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var rgb)
            ? Color.FromRgb((byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb)
            : Colors.Transparent;
}
