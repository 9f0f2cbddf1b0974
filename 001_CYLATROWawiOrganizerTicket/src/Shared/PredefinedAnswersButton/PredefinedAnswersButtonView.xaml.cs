/*
 * Code-behind for the predefined answers button view; it only initializes its XAML.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton
{
	using CYLATRO.Wawi.Contracts.Mvcvm.View;

	public partial class PredefinedAnswersButtonView : IViewFor<PredefinedAnswersButtonViewModel>
	{
		public PredefinedAnswersButtonView()
		{
			InitializeComponent();
		}
	}
}
