/*
 * Immutable view model that pairs an incoming mail channel key with the text shown for it, both
 * set once in the constructor and never changed.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateMessage
{
    public class EingangsPostfachViewModel : DeprecatedViewModelBase
    {
        public EingangsPostfachViewModel(EmailEingangskanalKey emailEingangskanalKey, string displayName)
        {
            EmailEingangskanalKey = emailEingangskanalKey;
            DisplayName = displayName;
        }

        public EmailEingangskanalKey EmailEingangskanalKey { get; }

        public string DisplayName { get; }
    }
}
