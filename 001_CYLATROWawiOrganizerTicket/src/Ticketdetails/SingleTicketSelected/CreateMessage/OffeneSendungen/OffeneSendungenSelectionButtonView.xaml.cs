/*
 * Code-behind for the shipment selection button; it only loads its XAML content.
 */
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage.OffeneSendungen;

public partial class OffeneSendungenSelectionButtonView : UserControl
{
	public OffeneSendungenSelectionButtonView()
	{
		InitializeComponent();
	}
}
