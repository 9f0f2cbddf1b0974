/*
 * View model that shows one ticket message's HTML, together with a hyperlink command and whether
 * its layout group is expanded. Content can come from the constructor and be replaced later
 * through InitializeWith.
 */
using CYLATRO.Wawi.Organizer.Ticket.Shared.Controls.RichEditControl.Views;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails
{
	public sealed class MessageDisplayViewModel : HtmlContentViewModelBase
	{
		private bool _layoutGroupIsExpanded;

		/// <summary>
		/// The base constructor receives the trust flag before the image flag, the reverse of this
		/// constructor's parameter order.
		/// </summary>
		public MessageDisplayViewModel(string htmlContent, bool allowAllImages, bool isTrustedAbsender, TicketMessageHyperlinkClickedCommand ticketMessageHyperlinkClickedCommand) : base(htmlContent, isTrustedAbsender, allowAllImages)
		{
			TicketMessageHyperlinkClickedCommand = ticketMessageHyperlinkClickedCommand;
		}

		public void InitializeWith(string htmlContent, bool absenderIstVertrauenswuerdig, bool eingebetteteBilderAnzeigen)
		{
			// IsInitialized turns true only through this method; the constructor leaves it false
			// even though it already passes content.
			IsInitialized = true;
			ChangeDocumentData(htmlContent, absenderIstVertrauenswuerdig, eingebetteteBilderAnzeigen);
		}

		public TicketMessageHyperlinkClickedCommand TicketMessageHyperlinkClickedCommand { get; }

		public bool LayoutGroupIsExpanded
		{
			get => _layoutGroupIsExpanded;
			set => SetField(ref _layoutGroupIsExpanded, value);
		}
		public bool IsInitialized { get; private set; }
	}
}
