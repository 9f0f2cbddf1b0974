/*
 * Immutable row for one outbound channel: key, display name, default flag and fault indicator. The
 * controller sets the fault indicator when no matching inbound channel exists; it defaults to
 * false.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;

public sealed class EmailAusgangskanalViewModel : WawiViewModelBase
{
	public string DisplayName { get; }

	public AusgangskanalKey Key { get; }

	public bool IsDefault { get; }
	
	public bool IsFaultIndicatorVisible { get; }

	public EmailAusgangskanalViewModel(AusgangskanalKey key, string name, bool isDefault, bool isFaultIndicatorVisible = false)
	{
		Key = key;
		DisplayName = name;
		IsDefault = isDefault;
		IsFaultIndicatorVisible = isFaultIndicatorVisible;
	}
}
