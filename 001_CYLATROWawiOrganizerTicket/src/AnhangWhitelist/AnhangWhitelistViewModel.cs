/*
 * Groups the two child view models of the attachment whitelist dialog, the allowed file types and
 * the trusted senders, into one parent view model, so that a view can bind both sections through a
 * single object.
 */
using CYLATRO.Wawi.Organizer.Ticket.AnhangWhitelist.ErlaubteDateitypen;
using CYLATRO.Wawi.Organizer.Ticket.AnhangWhitelist.VertrauenswuerdigeAbsender;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.AnhangWhitelist;

/// <inheritdoc/>
public class AnhangWhitelistViewModel : WawiViewModelBase
{
    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="erlaubteDateitypenViewModel"></param>
    /// <param name="vertrauenswuerdigeAbsenderViewModel"></param>
    public AnhangWhitelistViewModel(
        ErlaubteDateitypenViewModel erlaubteDateitypenViewModel,
        VertrauenswuerdigeAbsenderViewModel vertrauenswuerdigeAbsenderViewModel
        )
    {
        // Both children are stored as given, without null checks, and their properties have no
        // setters, so the parent keeps the same two instances for its whole lifetime.
        ErlaubteDateitypenViewModel = erlaubteDateitypenViewModel;
        VertrauenswuerdigeAbsenderViewModel = vertrauenswuerdigeAbsenderViewModel;
    }
    
    /// <summary>
    /// ViewModel der Erlaubten Dateitypen
    /// </summary>
    public ErlaubteDateitypenViewModel ErlaubteDateitypenViewModel { get; }
    
    /// <summary>
    /// ViewModel der vertrauenswürdigen Absender
    /// </summary>
    public VertrauenswuerdigeAbsenderViewModel VertrauenswuerdigeAbsenderViewModel { get; }
}
