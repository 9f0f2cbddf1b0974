/*
 * Code-behind for the customer-or-Lieferant lookup view; the constructor only loads the XAML.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerOrLieferantControl;

/// <summary>
/// Interaction logic for FindCustomerOrLieferantView.xaml
/// </summary>
public partial class FindCustomerOrLieferantView : UserControl, IViewFor<FindCustomerOrLieferantViewModel>
{
	public FindCustomerOrLieferantView() => InitializeComponent();
}
