/*
 * View model for one rendered HTML message. It adds a print command, an expand flag for its layout
 * group and a way to load new content after construction.
 */
using System.Windows.Input;
using DevExpress.Mvvm;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.TicketDetails;

public sealed class MessageDisplayViewModel : HtmlContentViewModelBase
{
    private bool _layoutGroupIsExpanded;

    /// <summary>
    /// Its own parameters list image permission before sender trust, but the base constructor
    /// receives trust before images.
    /// </summary>
    public MessageDisplayViewModel(
        string htmlContent,
        bool allowAllImages,
        bool isTrustedAbsender,
        TicketMessageHyperlinkClickedCommand ticketMessageHyperlinkClickedCommand)
        : base(htmlContent, isTrustedAbsender, allowAllImages)
    {
        this.TicketMessageHyperlinkClickedCommand = ticketMessageHyperlinkClickedCommand;

        PrintMessageCommand = new DelegateCommand(RaisePrintDocumentRequested);
    }

    public TicketMessageHyperlinkClickedCommand TicketMessageHyperlinkClickedCommand { get; }

    public ICommand PrintMessageCommand { get; }

    public bool IsInitialized { get; private set; }

    public bool LayoutGroupIsExpanded
    {
        get => _layoutGroupIsExpanded;
        set => SetField(ref _layoutGroupIsExpanded, value);
    }

    public void InitializeWith(string htmlContent,
        bool absenderIstVertrauenswuerdig,
        bool eingebetteteBilderAnzeigen)
    {
        // Only this method sets IsInitialized, so the flag shows whether content has been loaded
        // through InitializeWith at least once.
        IsInitialized = true;
        ChangeDocumentData(htmlContent, absenderIstVertrauenswuerdig, eingebetteteBilderAnzeigen);
    }
}
