/*
 * Code-behind of the Telefonat editor. It follows DataContext changes to listen to the current
 * view model's DeactivationRequested event and, on that event, moves keyboard focus out of the
 * rich edit control.
 */
using System.Windows;
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Mvcvm.View;


namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateTelefonat;

/// <summary>
/// Interaction logic for CreateTelefonatView.xaml
/// </summary>
public partial class CreateTelefonatView : UserControl, IViewFor<CreateTelefonatViewModel>
{
	#region constructors

	public CreateTelefonatView()
	{
		InitializeComponent();
		this.DataContextChanged += CreateTelefonatViewDataContextChanged;
	}

	#endregion // constructors

	#region methods

	private void CreateTelefonatViewDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
	{
		// A change from null to null needs no event wiring.
		if (e.NewValue is null && e.OldValue is null)
		{
			return;
		}

		// The handler is detached from the old view model before it is attached to the new one, so
		// only the current view model's requests reach this view.
		if (e.OldValue is CreateTelefonatViewModel oldCreateTelefonatViewModel)
		{
			oldCreateTelefonatViewModel.DeactivationRequested -= CreateTelefonatViewDeactivationRequested;
		}

		if (e.NewValue is CreateTelefonatViewModel createTelefonatViewModel)
		{
			createTelefonatViewModel.DeactivationRequested += CreateTelefonatViewDeactivationRequested;
		}
	}

	private void CreateTelefonatViewDeactivationRequested()
	{
		// Focus is moved to AbbrechenButton only when it lies inside RichEditControl. Otherwise
		// focus stays where it is.
		if (!RichEditControl.IsKeyboardFocusWithin)
		{
			return;
		}

		AbbrechenButton.Focus();
	}

	#endregion // methods
}
