/*
 * Holds an immutable snapshot for one editor session, as returned by the layout model's
 * GetSessionData. It contains the users whose layouts can be chosen, the current tenant and user
 * keys and an admin flag.
 */
using System.Collections.Generic;
using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Identity.Abstractions;

namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor;

internal sealed class ListViewEditorSessionData
{
    internal ListViewEditorSessionData(IList<BenutzerSelectionDto> availableBenutzer, MandantKey currentMandantKey, BenutzerKey currentUserKey, bool currentUserIsAdmin)
    {
        AvailableBenutzer = availableBenutzer;
        CurrentUserKey = currentUserKey;
        CurrentUserIsAdmin = currentUserIsAdmin;
        CurrentMandantKey = currentMandantKey;
    }

    public BenutzerKey CurrentUserKey { get; }
    public MandantKey CurrentMandantKey { get; }
    public bool CurrentUserIsAdmin { get; }
    internal IList<BenutzerSelectionDto> AvailableBenutzer { get; }
}
