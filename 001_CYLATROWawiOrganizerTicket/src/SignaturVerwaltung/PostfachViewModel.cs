/*
 * View model that holds an outgoing-channel key and its display name. Both are set once in the
 * constructor and are read-only afterwards.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.SignaturVerwaltung;

public class PostfachViewModel : WawiViewModelBase
{
    public PostfachViewModel(AusgangskanalKey emailAusgangsKey, string name)
    {
        EmailAusgangsKey = emailAusgangsKey;
        Name = name;
    }

    public AusgangskanalKey EmailAusgangsKey { get; }
    public string Name { get; }
}
