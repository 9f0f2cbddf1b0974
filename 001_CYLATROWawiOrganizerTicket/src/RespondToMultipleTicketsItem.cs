/*
 * Carries one bulk reply: a shared subject, text and attachment list sent to several tickets, plus
 * an optional status to set afterwards. Each ticket has its own reply address and its own Cc and
 * Bcc addresses. RespondToMultipleTicketsService reads the item without changing it.
 */
using System.Collections.Generic;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket
{
    public sealed class RespondToMultipleTicketsItem
    {
        public List<TicketItem> Tickets { get; }
        public string MessageSubject { get; }
        public string MessageContent { get; }

        /// <summary>
        /// The status is applied only when this flag is true. StatusToUpdateTo defaults to null, so
        /// with the flag set and no status given, null is handed to SetStatus.
        /// </summary>
        public bool UpdateStatusAfterwards { get; }
        public StatusModel StatusToUpdateTo { get; }
        /// <summary>
        /// This is the only settable property. The service calls Any() on it, so it needs to be
        /// non-null, and an empty collection means no attachments.
        /// </summary>
        public IReadOnlyCollection<string> MessageAttachments { get; set; }

        public RespondToMultipleTicketsItem(
            List<TicketItem> tickets,
            string messageSubject,
            string messageContent,
            IReadOnlyCollection<string> messageAttachments,
            bool updateStatusAfterwards,
            StatusModel statusToUpdateTo = null)
        {
            Tickets = tickets;
            MessageSubject = messageSubject;
            MessageContent = messageContent;
            MessageAttachments = messageAttachments;
            StatusToUpdateTo = statusToUpdateTo;
            UpdateStatusAfterwards = updateStatusAfterwards;
        }


        public class TicketItem
        {
            public ResponseChannel ResponseChannel { get; }
            public IReadOnlyCollection<ResponseChannel> CcChannels { get; }
            public IReadOnlyCollection<ResponseChannel> BccChannels { get; }
            public TicketKey Key { get; }


            /// <summary>
            /// A reply without Cc or Bcc: both lists start empty.
            /// </summary>
            public TicketItem(TicketKey key, ResponseChannel responseChannel)
            {
                Key = key;
                ResponseChannel = responseChannel;
                CcChannels = new List<ResponseChannel>();
                BccChannels = new List<ResponseChannel>();
            }

            /// <summary>
            /// The given lists are kept as passed, not copied, and exposed as read-only
            /// collections.
            /// </summary>
            public TicketItem(
                TicketKey key,
                ResponseChannel responseChannel,
                List<ResponseChannel> ccChannels,
                List<ResponseChannel> bccChannels)
            {
                Key = key;
                ResponseChannel = responseChannel;
                CcChannels = ccChannels;
                BccChannels = bccChannels;
            }
        }
    }
}
