/*
 * Item for one open shipment in the selection list. It joins the order and delivery note numbers
 * for display, so "1001" and "2002" give "1001 | 2002". It also carries the HTML link to insert
 * and the command for selection.
 */
using System.Windows.Input;
using CYLATRO.Mvvm.ViewModels;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage.OffeneSendungen;

public class OffeneSendungViewModel : DeprecatedViewModelBase
{
	public OffeneSendungViewModel(string auftragsNummer, string lieferscheinNummer, string fullyQualifiedHtmlLink,
		ICommand itemSelectedCommand)
	{
		DisplayText = auftragsNummer + " | " + lieferscheinNummer;
		FullyQualifiedHtmlLink = fullyQualifiedHtmlLink;
		ItemSelectedCommand = itemSelectedCommand;
	}

	public string DisplayText { get; }

	public string FullyQualifiedHtmlLink { get; }

	public ICommand ItemSelectedCommand { get; }
}
