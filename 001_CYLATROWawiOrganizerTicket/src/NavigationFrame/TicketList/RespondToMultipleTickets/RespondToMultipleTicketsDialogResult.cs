/*
 * Carries the outcome of the multi-ticket reply dialog to its caller: the chosen recipients, the
 * subject and text, and whether the tickets should move to a new status and to which one. All
 * values are fixed at construction.
 */
using System.Collections.Generic;

using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.RespondToMultipleTickets
{
    public sealed class RespondToMultipleTicketsDialogResult
    {
        public RespondToMultipleTicketsDialogResult(List<RespondToMultipleTicketsTicketRecipientViewModel> selectedTickets, string messageSubject, string messageContent, bool updateStatusAfterwards,
            StatusModel statusToUpdateTo)
        {
            SelectedTickets = selectedTickets;
            MessageSubject = messageSubject;
            MessageContent = messageContent;
            UpdateStatusAfterwards = updateStatusAfterwards;
            StatusToUpdateTo = statusToUpdateTo;
        }

        public List<RespondToMultipleTicketsTicketRecipientViewModel> SelectedTickets { get; }

        public string MessageSubject { get; }

        public string MessageContent { get; }

        public bool UpdateStatusAfterwards { get; }

        /// <summary>
        /// Null when no status was selected in the dialog, even if UpdateStatusAfterwards is true.
        /// </summary>
        public StatusModel StatusToUpdateTo { get; }
    }
}
