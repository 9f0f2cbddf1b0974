/*
 * View model behind the create-message editor for a single ticket. It keeps the chosen response
 * channel, the copy and blind-copy channels, the subject, subject mask, content and header. It
 * also exposes the channel source, file upload, predefined answers and command objects it is
 * given. Validation runs through three rules on the base class Validator; they are set up in the
 * constructor and rebuilt by UpdateValidationRules, and only the subject rule depends on the
 * ticket.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload;
using CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton;
using System.Collections.Generic;
using System.ComponentModel;
using CYLATRO.Mvvm.DataSource;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.CreateMessage
{
    using Ticket = global::CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket.Ticket;

    public sealed class CreateMessageViewModel : WawiViewModelBase
    {
        private object _selectedResponseChannel;
        private string _header;
        /// <summary>
        /// Subject and content start as empty strings, while the header starts as null.
        /// </summary>
        private string _subject = string.Empty;
        private string _messageContent = string.Empty;
        private string _ticketId = string.Empty;
        private string _customerName = string.Empty;
        /// <summary>
        /// The copy and blind-copy selections start as empty lists rather than null, and
        /// UnselectOnClearBehavior also resets them to new empty lists, not null.
        /// </summary>
        private List<object> _selectedCopyChannels = new List<object>();
        private List<object> _selectedBlindCopyChannels = new List<object>();
        private string _subjectMask = string.Empty;

        internal CreateMessageViewModel(ObservableDataSource<ResponseChannelViewModel> availableResponseChannels,
            FileUploadControlViewModel fileUploadControlViewModel, CreateMessageViewCommands commands, Ticket ticket,
            PredefinedAnswersButtonViewModel predefinedAnswersButtonViewModel)
        {
            AvailableMessageChannels = availableResponseChannels;
            FileUploadControlViewModel = fileUploadControlViewModel;
            Commands = commands;
            PredefinedAnswersButtonViewModel = predefinedAnswersButtonViewModel;
            UpdateValidationRules(ticket);

            
        }
        /// <summary>
        /// Clears the rules before adding them, so calling this again for another ticket replaces
        /// the old subject rule instead of adding a second one. A null ticket is allowed and makes
        /// the subject rule skip its check.
        /// </summary>
        internal void UpdateValidationRules(Ticket ticket)
        {
            Validator.ValidationRules.Clear();
            Validator.ValidationRules.Add(new SubjectValidationRule(ticket));
            Validator.ValidationRules.Add(new ContentValidationRule());
            Validator.ValidationRules.Add(new RecipientValidationRule());
        }

        public ObservableDataSource<ResponseChannelViewModel> AvailableMessageChannels { get; }
        /// <summary>
        /// Typed as object; RecipientValidationRule accepts a value here only if it is a
        /// ResponseChannelViewModel with a non-empty Receiver.
        /// </summary>
        public object SelectedResponseChannel
        {
            get => _selectedResponseChannel;
            set => SetField(ref _selectedResponseChannel, value);
        }
        public List<object> SelectedCopyChannels
        {
            get => _selectedCopyChannels;
            set => SetField(ref _selectedCopyChannels, value);
        }

        public List<object> SelectedBlindCopyChannels
        {
            get => _selectedBlindCopyChannels;
            set => SetField(ref _selectedBlindCopyChannels, value);
        }

        public string Subject
        {
            get => _subject;
            set => SetField(ref _subject, value);
        }

        public string SubjectMask
        {
            get => _subjectMask;
            set => SetField(ref _subjectMask, value);
        }

        public string MessageContent
        {
            get => _messageContent;
            set => SetField(ref _messageContent, value);
        }

        public FileUploadControlViewModel FileUploadControlViewModel { get; }
        public CreateMessageViewCommands Commands { get; }
        public string Header
        {
            get => _header;
            set => SetField(ref _header, value);
        }

        public PredefinedAnswersButtonViewModel PredefinedAnswersButtonViewModel { get; }
    }
}
