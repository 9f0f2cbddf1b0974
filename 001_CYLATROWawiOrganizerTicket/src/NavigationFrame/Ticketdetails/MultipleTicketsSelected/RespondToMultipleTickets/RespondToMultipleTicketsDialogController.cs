/*
 * Runs the dialog for answering several selected tickets at once, and defines the data object for
 * such an answer. The caller fills the dialog through SetDialogData with recipient rows,
 * selectable statuses and the set of ticket keys. ValidateDialog later passes that key set to the
 * ticket service to assign the current user. The send command combines two things: ValidateDialog
 * as its validation callback, and a command enabled by CanCommit. Committing asks the content
 * controller to send the responses, and the dialog closes only when that reports success.
 */
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.Command;
using System.Windows.Input;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelected.RespondToMultipleTickets
{
    public sealed class RespondToMultipleTicketsDialogController : DialogController<RespondToMultipleTicketsController>
    {
        /// <summary>
        /// Assigned only in SetDialogData and null until then. EnsureUserIsAssignedToAllTickets
        /// passes it to the ticket service.
        /// </summary>
        private ISet<TicketKey> _ticketsToRespondTo;
        private readonly IUserAccountService _userAccountService;
        private readonly IMessageWindowService _messageWindowService;
        private readonly TicketService _ticketService;
        /// <summary>
        /// The same controller is also passed to the base constructor. OnCommitAsync uses this
        /// field to send the responses.
        /// </summary>
        private readonly RespondToMultipleTicketsController _contentController;
        public RespondToMultipleTicketsDialogController(
            RespondToMultipleTicketsController contentController,
            IUserAccountService userAccountService,
            IMessageWindowService messageWindowService,
            TicketService ticketService) : base(contentController)
        {
            _contentController = contentController;
            _userAccountService = userAccountService;
            _messageWindowService = messageWindowService;
            _ticketService = ticketService;
            HeaderInformation.Title = Resources.MehrereTicketsBeantwortenDialog_Titel;
            HeaderInformation.SubTitle = Resources.MehrereTicketsBeantwortenDialog_Subtitle;
            // ConfigureAwait(true) resumes on the captured context, so ConfirmDialogWith runs
            // there after the send completes.
            CommitCommand = new DialogCommandViewModel(Resources.MehrereTicketsBeantwortenDialog_ButtonSenden,
                ValidateDialog, new DelegateCommand(async () => await OnCommitAsync().ConfigureAwait(true), CanCommit));
            // Send is added before the standard cancel command, which fixes their order in the
            // dialog's command list.
            DialogCommands.AddRange(new IDialogCommandViewModel[]
            {
                CommitCommand, DialogCommandViewModel.CancelCommand()
            });
        }

        public DialogCommandViewModel CommitCommand { get; set; }
        protected override void OnInitialize()
        {
            // Each recipient's selection is replaced by the element of its own ResponseChannels
            // list whose response channel model key equals the current selection's key. This makes
            // the selection an element of that list. Single throws if no channel, or more than
            // one, has that key.
            foreach (var viewModel in DialogContentController.ViewModel.TicketRecipients)
            {
                viewModel.SelectedResponseChannel = viewModel.ResponseChannels.Single(x => x.GetResponseChannelModel().Key == viewModel.SelectedResponseChannel.GetResponseChannelModel().Key);
            }

            base.OnInitialize();
        }

        /// <summary>
        /// Enables sending only when validating the whole view model produces no errors. That
        /// requires both the subject rule and the content rule registered in the view model to
        /// pass.
        /// </summary>
        private bool CanCommit()
        {
            return !DialogContentController.ViewModel.Validator.ValidateObject(DialogContentController.ViewModel)
                .Errors.Any();
        }


        /// <summary>
        /// Adds the recipient rows and statuses to the view model's collections and stores the key
        /// set. That key set is the one later handed to the ticket service during validation.
        /// </summary>
        public void SetDialogData(IList<RespondToMultipleTicketsTicketRecipientViewModel> ticketRecipientsViewModels,
            IList<TicketStatusViewModel> availableTicketStatuses, ISet<TicketKey> ticketKeysToRespondTo)
        {
            DialogContentController.ViewModel.TicketRecipients.AddRange(ticketRecipientsViewModels);
            DialogContentController.ViewModel.AvailableStatuses.AddRange(availableTicketStatuses);
            _ticketsToRespondTo = ticketKeysToRespondTo;
        }

        /// <summary>
        /// If the content controller reports failure, the dialog stays open. If it reports success,
        /// the dialog is confirmed with the send command and closed.
        /// </summary>
        private async Task OnCommitAsync()
        {
            if (await _contentController.TryRespondToTicketsAsync().ConfigureAwait(true))
            {
                ConfirmDialogWith(CommitCommand, DialogConfirmationOptions.CloseAfterConfirmation);
            }
        }

        private bool ValidateDialog()
        {
            // Both checks are evaluated before they are combined. The user assignment is therefore
            // attempted, and its error box may appear, even when field validation has already
            // failed.
            var validationSucceeded = !DialogContentController.ViewModel.Validator.ValidateObject(DialogContentController.ViewModel)
                .Errors.Any();
            var ensureUserIsAssigned = EnsureUserIsAssignedToAllTickets();
            return validationSucceeded && ensureUserIsAssigned;
        }

        private bool EnsureUserIsAssignedToAllTickets()
        {
            // Passes the stored ticket set and the current user's BenutzerKey to
            // TryUpdateBearbeiterForAnswering. A false result shows the error message box and
            // makes validation fail.
            var success = _ticketService.TryUpdateBearbeiterForAnswering(_ticketsToRespondTo, _userAccountService.CurrentUser.BenutzerKey);
            if (!success)
            {
                _messageWindowService.ShowMessage(
                    Resources.MehrereTicketsBeantwortenDialog_Fehler_NichtAktiverBearbeiter_Text,
                    Resources.MehrereTicketsBeantwortenDialog_Fehler_NichtAktiverBearbeiter_Titel);
            }

            return success;
        }
    }

    /// <summary>
    /// Bundles what is needed to send one answer to several tickets: the chosen channel key, the
    /// recipient rows, subject and content, attachments, and whether to switch to a given status
    /// afterwards. The list and the attachment collection are stored as passed, not copied.
    /// </summary>
    public sealed class RespondToMultipleTicketsSet
    {
        public RespondToMultipleTicketsSet(AusgangskanalKey selectedAusgangskanalKey, List<RespondToMultipleTicketsTicketRecipientViewModel> selectedTickets, string messageSubject, string messageContent, IReadOnlyCollection<Core.Domain.Ticket.Attachment> addedAttachments, bool updateStatusAfterwards, StatusModel statusToUpdateTo)
        {
            SelectedAusgangskanalKey = selectedAusgangskanalKey;
            SelectedTickets = selectedTickets;
            MessageSubject = messageSubject;
            MessageContent = messageContent;
            AddedAttachments = addedAttachments;
            UpdateStatusAfterwards = updateStatusAfterwards;
            StatusToUpdateTo = statusToUpdateTo;
        }

        public AusgangskanalKey SelectedAusgangskanalKey { get; }
        public IList<RespondToMultipleTicketsTicketRecipientViewModel> SelectedTickets { get; }
        public string MessageSubject { get; }
        public string MessageContent { get; }
        public IReadOnlyCollection<Core.Domain.Ticket.Attachment> AddedAttachments { get; }
        public bool UpdateStatusAfterwards { get; }
        public StatusModel StatusToUpdateTo { get; }
    }
}
