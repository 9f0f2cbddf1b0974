/*
 * Bundles the state of one edited ticket, identified by its TicketKey, into a single object that
 * TicketEditedThroughDialogMessage carries to its listeners.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;

namespace CYLATRO.Wawi.Organizer.Ticket.Messages
{
    internal class TicketChangeData
    {
        /// <summary>
        /// Every property is get-only and assigned only here, so values cannot be reassigned after
        /// construction. The referenced objects themselves are stored as passed, not copied.
        /// </summary>
        public TicketChangeData(TicketKey key, StatusModel status, TicketPriority prioritaet, User bearbeiter, EditTicketLieferant lieferant, EditTicketKunde kunde, int messagesCount, string plainText, string titel)
        {
            Key = key;
            Status = status;
            Prioritaet = prioritaet;
            Bearbeiter = bearbeiter;
            Lieferant = lieferant;
            Kunde = kunde;
            MessagesCount = messagesCount;
            PlainText = plainText;
            Titel = titel;
        }

        public TicketKey Key { get; }
        public StatusModel Status { get; }
        public TicketPriority Prioritaet { get; }
        public User Bearbeiter { get; }
        public EditTicketLieferant Lieferant { get; }
        public EditTicketKunde Kunde { get; }
        public int MessagesCount { get; }
        public string PlainText { get; }
        public string Titel { get; }
    }
}
