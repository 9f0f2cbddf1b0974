/*
 * Display data for one ticket message: its key, sender address, content, creation time, direction
 * and attachment flag. The constructor is internal, so instances can only be created inside this
 * assembly.
 */
using System;

using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.ViewModels
{
    public class MessageViewModel : WawiViewModelBase
    {
        internal MessageViewModel(TicketItemKey messageKey, string senderAdress, string content, DateTime creationDate, MessageDirection direction, bool hasAttachments)
        {
            MessageKey = messageKey;
            SenderAdress = senderAdress;
            Content = content;
            CreationDate = creationDate;
            Direction = direction;
            HasAttachments = hasAttachments;
        }

        /// <summary>
        /// Direction is fixed at construction. The other properties can be reassigned, but they are
        /// plain auto-properties without SetField, unlike the view models that use it.
        /// </summary>
        public MessageDirection Direction { get; }

        public DateTime CreationDate { get; set; }

        public string Content { get; set; }

        public string SenderAdress { get; set; }

        public TicketItemKey MessageKey { get; set; }

        public bool HasAttachments { get; set; }
    }
}
