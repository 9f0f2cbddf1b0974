/*
 * Code-behind for the customer selection view; it only initializes its XAML.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner.SelectKunde;

using CYLATRO.Wawi.Contracts.Mvcvm.View;

public partial class SelectKundeView : IViewFor<SelectKundeViewModel>
{
	public SelectKundeView()
	{
		InitializeComponent();
	}
}
