/*
 * Builds new, unsaved layout objects for one layout key, each with a fresh default
 * LayoutSettingKey and the passed layout value. One method gives an object owned by a given user,
 * the other an object owned by the global user.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
using CYLATRO.Identity.Abstractions;

namespace CYLATRO.Wawi.ListView.Domain;

public static class ListViewLayoutFactory
{
    /// <summary>
    /// Serves as the in-memory fallback when a user has no stored layout.
    /// </summary>
    public static ListViewLayoutDto CreateNewUserListLayoutBasedOn(ListViewLayoutKey layoutKey, BenutzerKey benutzerKey,
        GridLayout defaultLayoutValue)
    {
        return new ListViewLayoutDto
        {
            BenutzerKey = benutzerKey,
            ListViewLayoutKey = layoutKey,
            LayoutValue = defaultLayoutValue,
            LayoutSettingKey = new LayoutSettingKey()
        };
    }

    public static ListViewLayoutDto CreateNewGlobalListLayout(ListViewLayoutKey layoutKey,
        GridLayout defaultLayoutValue)
    {
        return new ListViewLayoutDto
        {
            BenutzerKey = BenutzerKey.GlobalUserBenutzerKey,
            ListViewLayoutKey = layoutKey,
            LayoutValue = defaultLayoutValue,
            LayoutSettingKey = new LayoutSettingKey()
        };
    }
}
