/*
 * Holds an e-mail inbound channel key together with a display name. Both are set once in the
 * constructor, and the get-only properties keep them unchanged afterwards.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateMessage;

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
