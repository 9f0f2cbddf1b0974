/*
 * Looks up, resets and saves list view layouts through the layout data gateway, with the global
 * user owning the shared default. A user without a stored layout gets a new, unsaved layout that
 * holds the global layout's value. A missing global layout is replaced by a new one that holds the
 * caller's default value. Get and reset only return objects; the layout is stored only when
 * SaveListViewLayout passes a valid value to the gateway.
 */
using System.Collections.Generic;
using CYLATRO.Data.Contracts.Gateways.Benutzer;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
using CYLATRO.Identity.Abstractions;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Wawi.ListView.Domain;

public static class ListViewLayout
{
    public static ListViewLayoutDto GetListViewLayout(ILayoutDataGateway layoutDataGateway, ListViewLayoutKey layoutKey,
        BenutzerKey benutzerKey, GridLayout defaultLayoutValue)
    {
        if (ListViewLayoutValidator.IsGlobalUser(benutzerKey))
        {
            return GetGlobalLayout(layoutDataGateway, layoutKey, defaultLayoutValue);
        }

        return GetUserListViewLayout(layoutDataGateway, layoutKey, benutzerKey, defaultLayoutValue);
    }

    public static ListViewLayoutDto GetUserListViewLayout(ILayoutDataGateway layoutDataGateway,
        ListViewLayoutKey layoutKey, BenutzerKey benutzerKey, GridLayout defaultLayoutValue)
    {
        // Repeats the global check so this method also gives the global layout when it is called
        // directly.
        if (ListViewLayoutValidator.IsGlobalUser(benutzerKey))
        {
            return GetGlobalLayout(layoutDataGateway, layoutKey, defaultLayoutValue);
        }

        var layout = layoutDataGateway.GetBenutzerListViewLayout(benutzerKey, layoutKey);
        if (layout != null)
        {
            return layout;
        }

        // The fallback chain is the stored user layout, else the stored global layout's value,
        // else defaultLayoutValue, each wrapped in a new layout owned by benutzerKey.
        var defaultLayoutDto = GetGlobalLayout(layoutDataGateway, layoutKey, defaultLayoutValue);
        layout = ListViewLayoutFactory.CreateNewUserListLayoutBasedOn(layoutKey, benutzerKey, defaultLayoutDto.LayoutValue);
        return layout;
    }

    public static ListViewLayoutDto GetGlobalLayout(ILayoutDataGateway layoutDataGateway,
        ListViewLayoutKey layoutKey, GridLayout defaultLayoutValue)
    {

        var layout = layoutDataGateway.GetGlobalListViewLayout(layoutKey);
        if (layout == null)
        {
            layout = ListViewLayoutFactory.CreateNewGlobalListLayout(layoutKey, defaultLayoutValue);
        }

        return layout;
    }

    public static ListViewLayoutDto ResetLayoutToDefault(ILayoutDataGateway layoutDataGateway,
        ListViewLayoutKey layoutKey, BenutzerKey layoutOwner, GridLayout defaultLayoutValue)
    {
        var globalLayout = GetGlobalLayout(layoutDataGateway, layoutKey, defaultLayoutValue);
        if (ListViewLayoutValidator.IsGlobalUser(layoutOwner))
        {
            // For the global owner, the default value replaces the shared layout; a user gets the
            // current global value instead.
            globalLayout.LayoutValue = defaultLayoutValue;
            return globalLayout;
        }

        // The reset value exists only in the returned object, so callers must save it to keep it.
        var userLayout = GetUserListViewLayout(layoutDataGateway, layoutKey, layoutOwner, defaultLayoutValue);
        userLayout.LayoutValue = globalLayout != null ? globalLayout.LayoutValue : defaultLayoutValue;
        return userLayout;
    }

    public static ListViewLayoutSaveResult SaveListViewLayout(ILayoutDataGateway layoutDataGateway,
        BenutzerKey benutzerKey, ListViewLayoutDto listLayoutSource)
    {
        if (ListViewLayoutValidator.IsGlobalUser(benutzerKey))
        {
            return SaveListViewLayoutAsGlobal(layoutDataGateway, listLayoutSource);
        }

        return SaveUserListViewLayout(layoutDataGateway, benutzerKey, listLayoutSource);
    }

    private static ListViewLayoutSaveResult SaveUserListViewLayout(ILayoutDataGateway layoutDataGateway,
        BenutzerKey benutzerKey, ListViewLayoutDto listViewLayout)
    {
        if (ListViewLayoutValidator.IsGlobalUser(benutzerKey))
        {
            return ListViewLayoutSaveResult.InvalidUser();
        }

        if (!listViewLayout.LayoutValue.IsValid())
        {
            return ListViewLayoutSaveResult.InvalidLayoutValue();
        }

        var saveSuccessful = layoutDataGateway.InsertOrUpdateLayoutData(benutzerKey, new List<ListViewLayoutDto>(listViewLayout.Yield()));
        // A false return from the gateway maps to UnknownError.
        return saveSuccessful ? ListViewLayoutSaveResult.Success() : ListViewLayoutSaveResult.UnknownError();
    }

    private static ListViewLayoutSaveResult SaveListViewLayoutAsGlobal(ILayoutDataGateway layoutDataGateway,
        ListViewLayoutDto listViewLayout)
    {
        if (!listViewLayout.LayoutValue.IsValid())
        {
            return ListViewLayoutSaveResult.InvalidLayoutValue();
        }

        // Loads the stored global layout, or a new one when none exists, and copies only the value
        // onto it, so the stored entry's keys are kept rather than those of the passed layout.
        var globalLayout = GetGlobalLayout(layoutDataGateway, listViewLayout.ListViewLayoutKey, GridLayout.Empty);
        globalLayout.LayoutValue = listViewLayout.LayoutValue;
        var benutzerKey = BenutzerKey.GlobalUserBenutzerKey;
        var saveSuccessful =
            layoutDataGateway.InsertOrUpdateLayoutData(benutzerKey, new List<ListViewLayoutDto>(globalLayout.Yield()));
        return saveSuccessful ? ListViewLayoutSaveResult.Success() : ListViewLayoutSaveResult.UnknownError();
    }
}
