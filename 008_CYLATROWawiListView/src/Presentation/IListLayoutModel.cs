/*
 * Contract for the model behind a list layout editor. It loads a layout for a key and a user,
 * records edits as a change set and reports whether there are changes. It resets to the default
 * and saves, returning a ListViewLayoutSaveResult. It also exposes the current layout key, the
 * default layout and whether a layout is loaded.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
using CYLATRO.Identity.Abstractions;
using CYLATRO.Wawi.ListView.Domain;
using CYLATRO.Wawi.ListView.Presentation.ListViewEditor;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.ListView.Presentation;

internal interface IListLayoutModel
{
    bool HasChanges();
    ListViewEditorSessionData GetSessionData(IUserAccountService userAccountService);
    ListViewLayoutSaveResult SaveCurrentListLayout();

    ListViewLayoutDto ResetLayoutToDefault(ListViewLayoutKey layoutKey,
        BenutzerKey layoutOwner);

    ListViewLayoutDto GetCurrentChangeSet();
    ListViewLayoutDto LoadListLayout(ListViewLayoutKey listViewSchemaKey, BenutzerKey benutzerKey);
    ListViewLayoutDto UpdateChanges(GridLayout layoutValue);
    ListViewLayoutKey AssignLayoutSettings(ListViewLayoutKey layoutKey, GridLayout defaultLayout);
    ListViewLayoutDto LoadListLayoutForUser(BenutzerKey benutzerKey);
    ListViewLayoutKey CurrentListViewLayoutKey { get; }
    GridLayout DefaultLayout { get; }
    bool HasLayout { get; }
}
