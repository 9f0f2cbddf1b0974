/*
 * Mutable bag of a ticket's edited values. The content controller produces it, and the dialog
 * controller's Save reads it to choose and fill the update or create call. The controller later
 * turns it back into ticket data for the post-save callback.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.UI;

using System;
using Data.Contracts.Keys;
using Data.Contracts.Keys.Ticketsystem;
using Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Shared.ChangeTracking;
using CYLATRO.Wawi.Organizer.Ticket.Core.CreateTicketFromDialog;

/// <summary>
///     Contains the changed data of the ticket
/// </summary>
public class TicketChangeSet
{
    public string HtmlText { get; set; }

    public string PlainText { get; set; }

    public string Titel { get; set; }

    public TicketPriority Prioritaet { get; set; }

    public User Bearbeiter { get; set; }

    public bool WiedervorlageAktiv { get; set; }

    public DateTime? WiedervorlageDatum { get; set; }

    /// <summary>
    /// The group changes are passed unchanged to both the update and create calls.
    /// </summary>
    public IChangeSet<LabelKey> GruppenChangeset { get; set; }

    public IChangeSet<EditTicketDialogNachrichtAnhang> InitialeNachrichtAnhaenge { get; set; }

    /// <summary>
    /// Used only on the edit path, together with UpdateMessageData and Key.
    /// </summary>
    public TicketItemKey InitialeNachrichtKey { get; set; }

    public bool UpdateMessageData { get; set; }

    public TicketKey Key { get; set; }

    public int MessagesCount { get; set; }

    /// <summary>
    /// Used only on the create path.
    /// </summary>
    public string EindeutigeId { get; set; }

    public StatusKey StatusKey { get; set; }

    public LieferantKey LieferantKey { get; set; }

    public KundeKey KundeKey { get; set; }
}
