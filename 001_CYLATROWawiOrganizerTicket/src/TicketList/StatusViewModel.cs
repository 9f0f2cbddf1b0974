/*
 * Immutable view model pairing a ticket status key with its display name, both set once in the
 * constructor.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
namespace CYLATRO.Wawi.Organizer.Ticket.TicketList;
public class StatusViewModel : WawiViewModelBase
{
	public string Name { get; }

	public StatusKey Key { get; }

	public StatusViewModel(StatusKey key, string name)
	{
		Key = key;
		Name = name;
	}
}
