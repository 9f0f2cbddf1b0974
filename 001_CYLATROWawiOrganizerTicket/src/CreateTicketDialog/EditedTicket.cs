/*
 * Holds the editable values of a ticket. Status and priority are fixed by the constructor, and the
 * remaining scalar values are freely settable. Groups and attachments are exposed only as
 * read-only views over private lists.
 */
using System;
using System.Collections.Generic;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Lieferant;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog
{
    internal class EditedTicket
    {
        private readonly List<GruppeModel> _gruppen = new List<GruppeModel>();
        private readonly List<MessageAttachment> _attachments = new List<MessageAttachment>();

        public EditedTicket(StatusKey status, TicketPriority priority)
        {
            Status = status;
            Priority = priority;
        }

        public string Title { get; set; }
        public string PlainTextDescription { get; set; }
        public string HtmlDescription { get; set; }
        public DateTime? ReminderDate { get; set; }
        public Core.Domain.User Agent { get; set; }
        /// <summary>
        /// Get-only, so a different status requires a new instance.
        /// </summary>
        public StatusKey Status { get; }
        public TicketPriority Priority { get; }
        public DateTime? TargetDate { get; set; }
        public IReadOnlyCollection<GruppeModel> Gruppen => _gruppen;
        public CustomerModel CustomerModel { get; set; }
        public IReadOnlyCollection<MessageAttachment> Attachments => _attachments;
        public bool TitleEditable { get; set; }

        /// <summary>
        /// AddRange appends, so repeated calls accumulate and keep duplicates. A null sequence
        /// throws ArgumentNullException.
        /// </summary>
        public void AddAttachments(IEnumerable<MessageAttachment> attachments)
        {
            _attachments.AddRange(attachments);
        }
    }
}
