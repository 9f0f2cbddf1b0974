/*
 * Holds the state of the form for writing a ticket message: the recipient, the CC and BCC lists,
 * the subject, the header and the child view models for attachments, predefined answers and
 * outbound e-mail channel selection. Each writable property is assigned through SetField of the
 * base class. MessageDraftApplier fills these properties from a saved draft. UpdateValidationRules
 * installs the subject, content and recipient rules that check them. Deactivate only raises
 * DeactivationRequested, so whatever subscribed to it decides what closing the form means.
 */
using System;
using System.Collections.Generic;
using DevExpress.Mvvm;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.Objects.Ticketsystem;
using CYLATRO.Mvvm;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails;
using CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;
using CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;
using CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateMessage
{
    /// <summary>
    /// Its constructor is internal, so instances are built inside this assembly and receive the
    /// channel source and all child view models already created.
    /// </summary>
    public sealed class CreateMessageViewModel : HtmlContentViewModelBase
    {
        /// <summary>
        /// Typed as object, but RecipientValidationRule casts any non-null value to
        /// ResponseChannelViewModel, so a value of another type makes validation throw
        /// InvalidCastException.
        /// </summary>
        private object _selectedResponseChannel;
        private string _subject = string.Empty;
        /// <summary>
        /// Both recipient lists start empty rather than null. MessageDraftApplier replaces them
        /// with new lists instead of changing these ones.
        /// </summary>
        private List<object> _selectedCopyChannels = new List<object>();
        private List<object> _selectedBlindCopyChannels = new List<object>();
        private string _header;

        internal CreateMessageViewModel(ObservableDataSource<ResponseChannelViewModel> availableResponseChannels,
            AttachmentsControlViewModel fileUploadControlViewModel, CreateMessageViewCommands commands,
            PredefinedAnswersButtonViewModel predefinedAnswersButtonViewModel,
            NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails
                .TicketMessageHyperlinkClickedCommand hyperlinkClickedCommand,
            EmailAusgangskanalSelectionViewModel emailAusgangskanalSelectionViewModel)
        {
            this.AvailableMessageChannels = availableResponseChannels;
            this.FileUploadControlViewModel = fileUploadControlViewModel;
            this.Commands = commands;
            this.PredefinedAnswersButtonViewModel = predefinedAnswersButtonViewModel;
            this.HyperlinkClickedCommand = hyperlinkClickedCommand;
            EmailAusgangskanalSelectionViewModel = emailAusgangskanalSelectionViewModel;
        }

        
        /// <summary>
        /// Raised by Deactivate. The null-conditional call means nothing happens when no one has
        /// subscribed.
        /// </summary>
        internal event Action DeactivationRequested;

        public ObservableDataSource<ResponseChannelViewModel> AvailableMessageChannels { get; }

        public object SelectedResponseChannel
        {
            get => _selectedResponseChannel;
            set => SetField(ref _selectedResponseChannel, value);
        }
        /// <summary>
        /// Speichert die ausgewählten Empfänger für CC.
        /// </summary>
        public List<object> SelectedCopyChannels
        {
            get => _selectedCopyChannels;
            set => SetField(ref _selectedCopyChannels, value);
        }

        /// <summary>
        /// Speichert die ausgewählten Empfänger für BCC.
        /// </summary>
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

        public AttachmentsControlViewModel FileUploadControlViewModel { get; }

        public CreateMessageViewCommands Commands { get; }
        
        public string Header
        {
            get => _header;

            set => SetField(ref _header, value);
        }

        public PredefinedAnswersButtonViewModel PredefinedAnswersButtonViewModel { get; }

        public TicketMessageHyperlinkClickedCommand HyperlinkClickedCommand { get; }

        public EmailAusgangskanalSelectionViewModel EmailAusgangskanalSelectionViewModel
        {
            get;
        }

        internal void Deactivate()
        {
              DeactivationRequested?.Invoke();
        }

        /// <summary>
        /// The old rules are cleared first, so calling this again for another ticket replaces the
        /// rules instead of adding duplicates. A null ticketUniqueId makes the subject rule accept
        /// any subject.
        /// </summary>
        internal void UpdateValidationRules(string ticketUniqueId)
        {
            this.Validator.ClearValidationRules();
            this.Validator.AddValidationRule(new SubjectValidationRule(ticketUniqueId));
            this.Validator.AddValidationRule(new ContentValidationRule());
            this.Validator.AddValidationRule(new RecipientValidationRule());
        }
    }
}
