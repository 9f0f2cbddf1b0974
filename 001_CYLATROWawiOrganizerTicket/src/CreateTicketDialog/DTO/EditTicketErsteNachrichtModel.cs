/*
 * Holds a ticket's first message: its key, HTML content, subject and a change-tracked attachment
 * collection. Key, Subject and the collection instance never change after construction.
 * HtmlContent and the collection's contents are edited through the three methods, which
 * CreateOrEditTicketModel forwards to.
 */
using System.Collections.Generic;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Shared.ChangeTracking;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;

internal class EditTicketErsteNachrichtModel
{
    public EditTicketErsteNachrichtModel(
        TicketItemKey key,
        string htmlContent,
        MessageSubject subject,
        ChangeTrackingCollection<EditTicketMessageAttachment> attachments)
    {
        Key = key;
        HtmlContent = htmlContent;
        Subject = subject;
        Attachments = attachments;
    }

    public TicketItemKey Key { get; }

    /// <summary>
    /// Only SetHtmlContent changes this after construction.
    /// </summary>
    public string HtmlContent { get; private set; }

    /// <summary>
    /// No member assigns this after the constructor, so a new subject means building a new message
    /// model.
    /// </summary>
    public MessageSubject Subject { get; private set; }

    public ChangeTrackingCollection<EditTicketMessageAttachment> Attachments { get; }

    public void SetHtmlContent(string value)
    {
        HtmlContent = value;
    }

    public void RemoveAttachment(EditTicketMessageAttachment attachment)
    {
        Attachments.Remove(attachment);
    }

    public void AddAttachment(IEnumerable<EditTicketMessageAttachment> attachment)
    {
        Attachments.AddRange(attachment);
    }
}
