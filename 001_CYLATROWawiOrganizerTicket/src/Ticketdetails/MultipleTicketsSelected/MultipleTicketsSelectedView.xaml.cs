/*
 * Code-behind for the view shown when several tickets are selected; it only loads its XAML-defined
 * content.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.MultipleTicketsSelected;

public partial class MultipleTicketsSelectedView : UserControl, IViewFor<MultipleTicketsSelectedViewModel>
{
	public MultipleTicketsSelectedView()
	{
		InitializeComponent();
	}
}
