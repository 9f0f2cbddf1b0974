/*
 * View model for writing a message on a ticket: it holds the chosen recipient, CC and BCC
 * channels, the subject, a header and the HTML body from its base class, plus child view models
 * for attachments, predefined answers, outgoing-channel choice and open shipments. The recipient
 * and copy lists are typed as object because they hold whatever the selection controls return.
 * Other code fills them (see MessageDraftApplier), and RecipientValidationRule casts the selected
 * recipient back to ResponseChannelViewModel. Deactivate and RequestTextCommit raise
 * TextCommitRequested, which the view answers by moving focus away from the editor.
 * UpdateValidationRules must run before the subject rule can check the ticket number.
 */
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Editors.Core.Contracts.HtmlEditor;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateMessage.OffeneSendungen;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.TicketDetails;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;
using CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton;
using System;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateMessage
{
    public sealed class CreateMessageViewModel : HtmlContentViewModelBase
    {
        /// <summary>
        /// Expected to hold a ResponseChannelViewModel or null; RecipientValidationRule casts it to
        /// that type.
        /// </summary>
        private object _selectedResponseChannel;

        private string _header;

        /// <summary>
        /// Starts empty rather than null, so subject validation gets a string before anything has
        /// been entered.
        /// </summary>
        private string _subject = string.Empty;

        /// <summary>
        /// Both copy lists start as empty, non-null lists; setters replace the whole list rather
        /// than editing it.
        /// </summary>
        private IList<object> _selectedCopyChannels = new List<object>();

        private IList<object> _selectedBlindCopyChannels = new List<object>();

        internal CreateMessageViewModel(
            ObservableDataSource<ResponseChannelViewModel> availableResponseChannels,
            AttachmentsControlViewModel fileUploadControlViewModel,
            CreateMessageViewCommands commands,
            PredefinedAnswersButtonViewModel predefinedAnswersButtonViewModel,
            TicketMessageHyperlinkClickedCommand hyperlinkClickedCommand,
            EmailAusgangskanalSelectionViewModel emailAusgangskanalSelectionViewModel,
            OffeneSendungenSelectionButtonViewModel offeneSendungenSelectionButtonViewModel)
            : base(string.Empty)
        {
            AvailableMessageChannels = availableResponseChannels;
            FileUploadControlViewModel = fileUploadControlViewModel;
            Commands = commands;
            PredefinedAnswersButtonViewModel = predefinedAnswersButtonViewModel;
            HyperlinkClickedCommand = hyperlinkClickedCommand;
            EmailAusgangskanalSelectionViewModel = emailAusgangskanalSelectionViewModel;
            OffeneSendungenSelectionButtonViewModel = offeneSendungenSelectionButtonViewModel;
        }

        /// <summary>
        /// The view subscribes to this event when it becomes the view's DataContext.
        /// </summary>
        internal event Action TextCommitRequested;

        public ObservableDataSource<ResponseChannelViewModel> AvailableMessageChannels { get; }

        public AttachmentsControlViewModel FileUploadControlViewModel { get; }

        public CreateMessageViewCommands Commands { get; }

        public PredefinedAnswersButtonViewModel PredefinedAnswersButtonViewModel { get; }

        public TicketMessageHyperlinkClickedCommand HyperlinkClickedCommand { get; }

        public EmailAusgangskanalSelectionViewModel EmailAusgangskanalSelectionViewModel { get; }

        public OffeneSendungenSelectionButtonViewModel OffeneSendungenSelectionButtonViewModel { get; }

        public object SelectedResponseChannel
        {
            get => _selectedResponseChannel;
            set => SetField(ref _selectedResponseChannel, value);
        }

        public IList<object> SelectedCopyChannels
        {
            get => _selectedCopyChannels;
            set => SetField(ref _selectedCopyChannels, value);
        }

        public IList<object> SelectedBlindCopyChannels
        {
            get => _selectedBlindCopyChannels;
            set => SetField(ref _selectedBlindCopyChannels, value);
        }

        public string Subject
        {
            get => _subject;
            set => SetField(ref _subject, value);
        }

        public string Header
        {
            get => _header;
            set => SetField(ref _header, value);
        }

        /// <summary>
        /// Raises a text commit, so pending editor input reaches the view model before the editor
        /// is left.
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
        /// Clears the rules first, so calling this again for another ticket replaces the old
        /// subject rule instead of stacking rules. SubjectValidationRule keeps ticketUniqueId for
        /// its later checks.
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
