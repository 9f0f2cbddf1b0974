/*
 * Forwards each shipped-link request from the attached selection-button view model to the base
 * class's InsertText. It subscribes on attach and unsubscribes on detach, so a view model that is
 * no longer the data context stops triggering insertions.
 */
using CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage.OffeneSendungen;

public class OffeneSendungenRichEditBehavior : TicketContentRichEditBehaviorBase<OffeneSendungenSelectionButtonView,
	OffeneSendungenSelectionButtonViewModel>
{
	protected override void OnDataContextAttached(
		OffeneSendungenSelectionButtonViewModel attachedContext)
	{
		attachedContext.ShippedLinkInsertionRequested += OnShippedLinkInsertionRequested;
	}

	protected override void OnDataContextDetached(
		OffeneSendungenSelectionButtonViewModel detachedContext)
	{
		detachedContext.ShippedLinkInsertionRequested -= OnShippedLinkInsertionRequested;
	}

	private void OnShippedLinkInsertionRequested(object sender, OffeneSendungViewModel e)
	{
		InsertText(e.FullyQualifiedHtmlLink);
	}
}
