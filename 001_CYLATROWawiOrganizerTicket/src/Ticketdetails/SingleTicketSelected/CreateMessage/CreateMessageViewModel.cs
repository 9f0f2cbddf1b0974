/*
 * View model for composing a message on a selected ticket. It holds the selected recipient, cc and
 * bcc channels, the subject and the header, and raises change notification through SetField. It
 * also exposes the child view models for attachments, predefined answers, outgoing channel and
 * open shipments. The message body is handled by HtmlContentViewModelBase. RequestTextCommit and
 * Deactivate raise TextCommitRequested, which the view handles. UpdateValidationRules swaps in the
 * subject, content and recipient rules for a given ticket id.
 */
using System;
using System.Collections.Generic;
using System.Windows.Documents;
using System.Windows.Input;
using DevExpress.Xpf.RichEdit;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton;
using CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage.OffeneSendungen;
using CYLATRO.Mvvm.Validation;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage
{
    public sealed class CreateMessageViewModel : HtmlContentViewModelBase
    {
        /// <summary>
        /// Typed as object, but RecipientValidationRule casts it to ResponseChannelViewModel, so
        /// only such instances or null should be assigned.
        /// </summary>
        private object _selectedResponseChannel;
        /// <summary>
        /// Starts as an empty list so bindings never see null before a draft is restored;
        /// MessageDraftApplier assigns a whole new list instead of editing this one.
        /// </summary>
        private IList<object> _selectedCopyChannels = new List<object>();
        private IList<object> _selectedBlindCopyChannels = new List<object>();
        private string _header;
        /// <summary>
        /// The subject starts empty while the header starts as null.
        /// </summary>
        private string _subject = string.Empty;
        /// <summary>
        /// The base is given an empty string, so the HTML body starts empty until
        /// ChangeDocumentData or similar fills it.
        /// </summary>
        internal CreateMessageViewModel(ObservableDataSource<ResponseChannelViewModel> availableResponseChannels,
            AttachmentsControlViewModel fileUploadControlViewModel,
            CreateMessageViewCommands commands,
            PredefinedAnswersButtonViewModel predefinedAnswersButtonViewModel,
            ICommand hyperlinkClickedCommand,
            EmailAusgangskanalSelectionViewModel emailAusgangskanalSelectionViewModel, OffeneSendungenSelectionButtonViewModel offeneSendungenSelectionButtonViewModel)
            : base(string.Empty)
        {
            this.AvailableMessageChannels = availableResponseChannels;
            this.FileUploadControlViewModel = fileUploadControlViewModel;
            this.Commands = commands;
            PredefinedAnswersButtonViewModel = predefinedAnswersButtonViewModel;
            HyperlinkClickedCommand = hyperlinkClickedCommand;
            EmailAusgangskanalSelectionViewModel = emailAusgangskanalSelectionViewModel;
            OffeneSendungenSelectionButtonViewModel = offeneSendungenSelectionButtonViewModel;
        }

        public ObservableDataSource<ResponseChannelViewModel> AvailableMessageChannels { get; }

        public AttachmentsControlViewModel FileUploadControlViewModel { get; }
        public CreateMessageViewCommands Commands { get; }
        public PredefinedAnswersButtonViewModel PredefinedAnswersButtonViewModel { get; }
        public ICommand HyperlinkClickedCommand { get; }
        public EmailAusgangskanalSelectionViewModel EmailAusgangskanalSelectionViewModel { get; }
        public OffeneSendungenSelectionButtonViewModel OffeneSendungenSelectionButtonViewModel { get; }

        public object SelectedResponseChannel
        {
            get => this._selectedResponseChannel;
            set => SetField(ref _selectedResponseChannel, value, nameof(SelectedResponseChannel));
        }

        public IList<object> SelectedCopyChannels
        {
            get => this._selectedCopyChannels;
            set => SetField(ref _selectedCopyChannels, value, nameof(SelectedCopyChannels));
        }

        public IList<object> SelectedBlindCopyChannels
        {
            get => this._selectedBlindCopyChannels;
            set => SetField(ref _selectedBlindCopyChannels, value, nameof(SelectedBlindCopyChannels));
        }

        public string Subject
        {
            get => _subject;
            set => SetField(ref _subject, value, nameof(Subject));
        }

        public string Header
        {
            get => _header;
            set => SetField(ref _header, value, nameof(Header));
        }

        /// <summary>
        /// Stays null while no view is subscribed, in which case RequestTextCommit does nothing.
        /// </summary>
        internal event Action TextCommitRequested;

        /// <summary>
        /// Deactivating only asks the view to commit pending editor text.
        /// </summary>
        internal void Deactivate()
        {
            RequestTextCommit();
        }

        internal void RequestTextCommit()
        {
            TextCommitRequested?.Invoke();
        }

        /// <summary>
        /// Existing rules are cleared first, so calling this again for another ticket replaces the
        /// rules instead of stacking them. A null ticketUniqueId makes the subject rule skip its
        /// check.
        /// </summary>
        internal void UpdateValidationRules(string ticketUniqueId)
        {
            Validator.ClearValidationRules();
            Validator.AddValidationRule(new SubjectValidationRule(ticketUniqueId));
            Validator.AddValidationRule(new ContentValidationRule());
            Validator.AddValidationRule(new RecipientValidationRule());
        }
    }
}
