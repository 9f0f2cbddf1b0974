/*
 * Keeps the layout of one list view for editing and saving. AssignLayoutSettings must run first,
 * because the load and reset calls pass DefaultLayout on with the null-forgiving operator.
 * LoadListLayout fetches a layout through the ListViewLayout domain helpers and wraps it in a
 * TrackableListViewLayout held as CurrentListLayout. That call must come before UpdateChanges and
 * GetCurrentChangeSet. UpdateChanges edits that tracked layout, and SaveCurrentListLayout writes
 * it back only when it has changes. Callers never get the tracked object itself, only
 * ListViewLayoutDto copies built from it.
 */
using DevExpress.Mvvm.Native;
using CYLATRO.Data.Contracts.Gateways.Benutzer;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects;
using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.ListView.Domain;
using CYLATRO.Wawi.ListView.Properties;
using CYLATRO.Wawi.Contracts.Mvcvm.Model;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Wawi.UserManagement.Contracts.Repository;
using DevExpress.Xpf.Grid;
using CYLATRO.Identity.Abstractions;
using CYLATRO.Wawi.ListView.Contracts;

namespace CYLATRO.Wawi.ListView.Presentation;

using System.Linq;

internal sealed class ListLayoutModel : WawiModelBase, IListLayoutModel
{
    private readonly IBenutzerDataGateway _benutzerDataGateway;
    private readonly ILayoutDataGateway _layoutDataGateway;

    /// <summary>
    /// Repräsentiert den "globalen" Meta-Benutzer.
    /// </summary>
    private static readonly BenutzerSelectionDto GlobalUser = new BenutzerSelectionDto
    {
        BenutzerKey = BenutzerKey.GlobalUserBenutzerKey,
        BenutzerName = ListViewResources.SpaltenEditor_ChangeUser_GlobalUserName,
    };

    public ListLayoutModel(IBenutzerDataGateway benutzerDataGateway, ILayoutDataGateway layoutDataGateway)
    {
        _benutzerDataGateway = benutzerDataGateway;
        _layoutDataGateway = layoutDataGateway;
    }

    /// <summary>
    /// Builds a new DTO on every call, so callers get a snapshot and cannot change the tracked
    /// layout through it. The layout setting key comes from the wrapped source layout, not from the
    /// tracker.
    /// </summary>
    private ListViewLayoutDto CreateEditableCopy(TrackableListViewLayout trackableListViewLayout)
    {
        return new ListViewLayoutDto
        {
            BenutzerKey = trackableListViewLayout.OwnerBenutzerKey,
            LayoutValue = trackableListViewLayout.LayoutValue,
            ListViewLayoutKey = trackableListViewLayout.ListViewLayoutKey,
            LayoutSettingKey = trackableListViewLayout.ListLayoutSource.LayoutSettingKey,
        };
    }

    private IEnumerable<BenutzerSelectionDto> GetAvailableBenutzer(MandantKey mandantKey)
    {
        // The gateway's users come first and the global meta-user is appended last, so the list
        // always holds that entry even when the gateway returns no users.
        return _benutzerDataGateway.GetAvailableBenutzer(mandantKey).Concat(GlobalUser.Yield());
    }

    public ListViewLayoutKey? CurrentListViewLayoutKey { get; private set; }
    public GridLayout? DefaultLayout { get; private set; }
    public bool HasLayout => CurrentListLayout != null;
    private TrackableListViewLayout? CurrentListLayout { get; set; }

    /// <summary>
    /// Only stores both values and returns the key unchanged. Nothing is loaded here.
    /// </summary>
    public ListViewLayoutKey AssignLayoutSettings(ListViewLayoutKey layoutKey, GridLayout defaultLayout)
    {
        DefaultLayout = defaultLayout;
        CurrentListViewLayoutKey = layoutKey;
        return CurrentListViewLayoutKey;
    }

    /// <summary>
    /// Loads with the stored key. If AssignLayoutSettings has not run, the key is null.
    /// </summary>
    public ListViewLayoutDto LoadListLayoutForUser(BenutzerKey benutzerKey) => LoadListLayout(CurrentListViewLayoutKey!, benutzerKey);

    public ListViewEditor.ListViewEditorSessionData GetSessionData(IUserAccountService userAccountService)
    {
        var currentMandantKey = userAccountService.ConnectedMandantKey;
        return new ListViewEditor.ListViewEditorSessionData(
                GetAvailableBenutzer(currentMandantKey).ToList(), currentMandantKey,
                userAccountService.CurrentUser.BenutzerKey, userAccountService.CurrentUser.UserIsAdmin);
    }

    public ListViewLayoutDto ResetLayoutToDefault(ListViewLayoutKey layoutKey, BenutzerKey layoutOwner)
    {
        return ListViewLayout.ResetLayoutToDefault(_layoutDataGateway, layoutKey, layoutOwner, DefaultLayout!);
    }

    public ListViewLayoutDto LoadListLayout(ListViewLayoutKey listViewLayoutKey, BenutzerKey benutzerKey)
    {
        var listViewLayout = ListViewLayout.GetListViewLayout(_layoutDataGateway, listViewLayoutKey, benutzerKey, DefaultLayout!);

        // Each load replaces the tracked layout, so unsaved changes to the previous one are
        // dropped.
        CurrentListLayout = new TrackableListViewLayout(listViewLayout);
        return CreateEditableCopy(CurrentListLayout);
    }

    public ListViewLayoutDto UpdateChanges(GridLayout layoutValue)
    {
        layoutValue.ArgumentNotNull(nameof(layoutValue));
        // A different instance replaces the tracked value. When the same instance is passed again,
        // nothing is assigned.
        if (!ReferenceEquals(CurrentListLayout!.LayoutValue, layoutValue))
        {
            CurrentListLayout.LayoutValue = layoutValue;
        }

        return CreateEditableCopy(CurrentListLayout);
    }

    public ListViewLayoutDto GetCurrentChangeSet()
    {
        return CreateEditableCopy(CurrentListLayout!);
    }

    [Obsolete("?")]
    public ListViewLayoutDto SwitchLayoutUser(BenutzerKey benutzerKey)
    {
        return LoadListLayout(CurrentListViewLayoutKey!, benutzerKey);
    }

    public bool HasChanges()
    {
        // Returns false rather than throwing when no layout has been loaded yet.
        return CurrentListLayout is not null && CurrentListLayout.IsChanged;
    }

    public ListViewLayoutSaveResult SaveCurrentListLayout()
    {
        // Saving without a prior load throws here. HasChanges returns false in that case.
        var listLayout = CurrentListLayout
            ?? throw new InvalidOperationException("Layout wurde nicht initialisiert.");

        var gateway = _layoutDataGateway;
        // An unchanged layout reports success without calling the gateway at all.
        return listLayout.IsChanged
            ? ListViewLayout.SaveListViewLayout(gateway, listLayout.OwnerBenutzerKey, listLayout.ListLayoutSource)
            : ListViewLayoutSaveResult.Success();
    }
}
