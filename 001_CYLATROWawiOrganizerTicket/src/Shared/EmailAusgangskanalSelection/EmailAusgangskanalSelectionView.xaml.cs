/*
 * Code-behind for the outbound-channel selection view; it only loads its XAML.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;

public partial class EmailAusgangskanalSelectionView : UserControl, IViewFor<EmailAusgangskanalSelectionViewModel>
{
	public EmailAusgangskanalSelectionView()
	{
		InitializeComponent();
	}
}
