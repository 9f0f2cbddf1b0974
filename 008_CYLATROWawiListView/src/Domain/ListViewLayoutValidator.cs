/*
 * Checks whether a user key is the global user key and whether a layout string has non-blank text.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Identity.Abstractions;

namespace CYLATRO.Wawi.ListView.Domain;

public static class ListViewLayoutValidator
{
    public static bool IsGlobalUser(BenutzerKey benutzerKey)
    {
        return benutzerKey == BenutzerKey.GlobalUserBenutzerKey;
    }

    public static bool IsLayoutValid(string layoutXml)
    {
        return !string.IsNullOrWhiteSpace(layoutXml);
    }
}
