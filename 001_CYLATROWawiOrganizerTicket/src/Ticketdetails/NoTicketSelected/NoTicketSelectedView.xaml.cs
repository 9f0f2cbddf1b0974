/*
 * Code-behind for the view shown when no ticket is selected.
 */
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.NoTicketSelected;

public partial class NoTicketSelectedView : UserControl
{
	public NoTicketSelectedView()
	{
		InitializeComponent();
	}
}
