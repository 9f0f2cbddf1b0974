/*
 * Base view model for one entry in a ticket's item list, wrapping the MessageDisplayViewModel
 * passed to its constructor. Image permission and expansion state are both forwarded to that
 * display view model. Items start collapsed. Setting IsCollapsed to false, directly or through
 * Expand, first calls LoadMessage, then raises the property change, and then marks the display's
 * layout group as expanded.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails
{
    using System;
    using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
    using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;

    public abstract class TicketItemViewModel : WawiViewModelBase
    {
        private MessageDisplayViewModel _messageDisplayViewModel;
        private string _contentPreview;
        private bool _isCollapsed = true;

        protected TicketItemViewModel(
            MessageDisplayViewModel messageDisplayViewModel, 
            bool hatAnhaenge,
            AttachmentsControlViewModel attachmentsViewModel)
        {
            // The constructor argument must not be null, because the AllowAllImages assignment
            // below dereferences it straight away.
            this._messageDisplayViewModel = messageDisplayViewModel;
            this.HasAttachments = hatAnhaenge;
            this.AttachmentsViewModel = attachmentsViewModel;
            // This runs the AllowAllImages setter, which passes the current HTML and
            // trusted-sender flag back through ChangeDocumentData with images allowed.
            this.AllowAllImages = true;
        }

        public bool HasAttachments { get; }
        public AttachmentsControlViewModel AttachmentsViewModel { get; }
        public string Creator { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatorLabel { get; set; }

        public bool AllowAllImages
        {
            get => this._messageDisplayViewModel.AllowAllImages;
            set
            {
                // PropertyChanged is raised only when ChangeDocumentData returns true, and the
                // getter always reads the value back from the display view model rather than from
                // a field here.
                if (this._messageDisplayViewModel.ChangeDocumentData(this._messageDisplayViewModel.HtmlContent, this._messageDisplayViewModel.IsTrustedAbsender, value))
                {
                    this.RaisePropertyChanged();
                }
            }
        }

        public MessageDisplayViewModel MessageDisplayViewModel
        {
            get => this._messageDisplayViewModel;
            private set => this.SetField(ref this._messageDisplayViewModel, value);
        }

        /// <summary>
        /// Both strings are formatted from CreationDate on each read using the current culture's
        /// short formats. Setting CreationDate raises no notification for them.
        /// </summary>
        public string CreationDateTime => this.CreationDate.ToShortTimeString();
        public string CreationDateDate => this.CreationDate.ToShortDateString();

        public string ContentPreview
        {
            get => this._contentPreview;
            set => this.SetField(ref this._contentPreview, value);
        }

        public bool IsCollapsed
        {
            get => this._isCollapsed;
            set
            {
                // LoadMessage runs before SetField raises the IsCollapsed change, so handlers of
                // that notification run after it.
                if (!value)
                {
                    this.LoadMessage();
                }
                
                this.SetField(ref this._isCollapsed, value);
                // This runs after SetField on every assignment, including when the value did not
                // change.
                this._messageDisplayViewModel.LayoutGroupIsExpanded = !value;
            }
        }

        internal void LoadMessage()
        {
            if (this.MessageDisplayViewModel == null)
            {
                this.MessageDisplayViewModel = this._messageDisplayViewModel;
            }
        }

        public void Expand()
        {
            this.IsCollapsed = false;
        }

        public void Collapse()
        {
            this.IsCollapsed = true;
        }
    }
}
