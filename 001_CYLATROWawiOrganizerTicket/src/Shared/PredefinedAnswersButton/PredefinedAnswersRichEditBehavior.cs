/*
 * Forwards the HTML of each selected predefined answer to the inherited InsertText. It subscribes
 * to the view model's selection event while attached to a data context and unsubscribes on detach.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton
{
	public class PredefinedAnswersRichEditBehavior : TicketContentRichEditBehaviorBase<PredefinedAnswersButtonView,
		PredefinedAnswersButtonViewModel>
	{
		protected override void OnDataContextAttached(PredefinedAnswersButtonViewModel attachedContext)
		{
			attachedContext.ExistingPredefinedAnswerSelected += OnPredefinedAnswerSelected;
		}

		protected override void OnDataContextDetached(PredefinedAnswersButtonViewModel detachedContext)
		{
			detachedContext.ExistingPredefinedAnswerSelected -= OnPredefinedAnswerSelected;
		}

		private void OnPredefinedAnswerSelected(object? sender, PredefinedAnswerViewModel e)
		{
			InsertText(e.HtmlContent);
		}
	}
}
