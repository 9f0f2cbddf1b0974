/*
 * Reports the outcome of saving a layout: a success carries an empty message and each failure
 * carries a fixed English message. The private constructors leave the static factories as the only
 * way to create results, and only Success is public.
 */
using CYLATRO.Shared;

namespace CYLATRO.Wawi.ListView.Domain;

public sealed class ListViewLayoutSaveResult : ActionResult
{
    private ListViewLayoutSaveResult(string error)
        : base(false, error)
    {
    }

    private ListViewLayoutSaveResult()
        : base(true, string.Empty)
    {
    }

    public static ListViewLayoutSaveResult Success()
    {
        return new ListViewLayoutSaveResult();
    }

    internal static ListViewLayoutSaveResult UnknownError()
    {
        return new ListViewLayoutSaveResult("Data could not be saved. Reason is not clear though.");
    }

    internal static ListViewLayoutSaveResult InvalidUser()
    {
        return new ListViewLayoutSaveResult("An invalid BenutzerKey was given.");
    }

    internal static ListViewLayoutSaveResult InvalidLayoutValue()
    {
        return new ListViewLayoutSaveResult("Layout seems to be invalid. Maybe empty?");
    }
}
