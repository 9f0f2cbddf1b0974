/*
 * Maps a message direction to its localized label and wraps a direction in a small view model
 * carrying the value and that label for selection lists.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using System;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateTelefonat
{
    public static class MessageDirectionExtensions
    {
        public static string GetDisplayName(this MessageDirection direction)
        {
            switch (direction)
            {
                case MessageDirection.Incoming:
                    return Resources.TelefonatAnlegen_Richtung_Eingehend;
                case MessageDirection.Outgoing:
                    return Resources.TelefonatAnlegen_Richtung_Ausgehend;
            }

            // Any value other than Incoming or Outgoing throws, so a new direction needs a label
            // here first.
            throw new ArgumentOutOfRangeException(nameof(direction), direction, null);
        }
    }
    public class MessageDirectionViewModel : WawiViewModelBase
    {
        public MessageDirectionViewModel(MessageDirection value)
        {
            Value = value;
            DisplayName = value.GetDisplayName();
        }
        /// <summary>
        /// Set once from the value in the constructor; the setter only changes the text, not Value.
        /// </summary>
        public string DisplayName { get; set; }
        public MessageDirection Value { get; }
    }
}
