/*
 * View model that shows one HTML message. The caller supplies the hyperlink command, and the print
 * command raises the base class's print request. InitializeWith swaps in new content and marks the
 * instance initialized.
 */
using System.Windows.Input;
using DevExpress.Mvvm;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails
{
    public sealed class MessageDisplayViewModel : HtmlContentViewModelBase
    {
        private bool _layoutGroupIsExpanded;
        
        public MessageDisplayViewModel(string htmlContent, bool allowAllImages,
            bool isTrustedAbsender, ICommand ticketMessageHyperlinkClickedCommand) : base(htmlContent, isTrustedAbsender, allowAllImages)
        {
            TicketMessageHyperlinkClickedCommand = ticketMessageHyperlinkClickedCommand;
            PrintMessageCommand = new DelegateCommand(RaisePrintDocumentRequested);
        }

        public ICommand TicketMessageHyperlinkClickedCommand { get; }
        public ICommand PrintMessageCommand { get; }
        public bool IsInitialized { get; private set; }

        public bool LayoutGroupIsExpanded
        {
            get => _layoutGroupIsExpanded;
            set => SetField(ref _layoutGroupIsExpanded, value);
        }

        public void InitializeWith(string htmlContent, 
            bool absenderIstVertrauenswuerdig, bool eingebetteteBilderAnzeigen)
        {
            // The flag is set even when the constructor already received content, so IsInitialized
            // reflects calls to this method alone.
            IsInitialized = true;
            ChangeDocumentData(htmlContent, absenderIstVertrauenswuerdig, eingebetteteBilderAnzeigen);           
        }
    }
}
