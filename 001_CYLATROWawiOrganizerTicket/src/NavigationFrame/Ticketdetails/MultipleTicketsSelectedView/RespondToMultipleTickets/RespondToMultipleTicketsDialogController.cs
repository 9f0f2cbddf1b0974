/*
 * Runs the dialog for answering several selected tickets at once, with
 * RespondToMultipleTicketsController as its content. The caller fills in the recipient rows, the
 * status choices and the ticket keys through SetDialogData before the user commits. Committing
 * first passes through ValidateDialog. It checks the content view model's validation rules and
 * tries to make the current user the assignee of every ticket, warning if that fails. The command
 * then asks the content controller to send the responses, and the dialog closes only when that
 * succeeds.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared;
using CYLATRO.Wawi.UserManagement.Contracts;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelectedView.RespondToMultipleTickets
{
    public sealed class RespondToMultipleTicketsDialogController :
        DialogController<RespondToMultipleTicketsController>
    {
        /// <summary>
        /// Set only by SetDialogData and read by EnsureUserIsAssignedToAllTickets, so SetDialogData
        /// has to run before the dialog is committed.
        /// </summary>
        private ISet<TicketKey> _ticketsToRespondTo;
        private readonly IUserAccountService _userAccountService;
        private readonly Wawi.Contracts.Windows.IMessageWindowService _messageWindowService;
        private readonly TicketService _ticketService;
        private readonly RespondToMultipleTicketsController _contentController;

        public RespondToMultipleTicketsDialogController(
            RespondToMultipleTicketsController contentController, 
            IUserAccountService userAccountService,
            Wawi.Contracts.Windows.IMessageWindowService messageWindowService,
            TicketService ticketService)
            : base(contentController)
        {
            _contentController = contentController;
            _userAccountService = userAccountService;
            _messageWindowService = messageWindowService;
            _ticketService = ticketService;

            HeaderInformation.Title = Resources.MehrereTicketsBeantwortenDialog_Titel;
            HeaderInformation.SubTitle = Resources.MehrereTicketsBeantwortenDialog_Subtitle;

            // The commit button is enabled only while CanCommit finds no validation errors;
            // ValidateDialog is handed to the command as its separate validation callback.
            CommitCommand = new DialogCommandViewModel(Resources.MehrereTicketsBeantwortenDialog_ButtonSenden,
                        ValidateDialog,
                        new CYLATRO.Mvvm.Command.DelegateCommand(async () => await OnCommitAsync().ConfigureAwait(true), CanCommit));

            DialogCommands.AddRange(new IDialogCommandViewModel[]
            {
                CommitCommand,
                DialogCommandViewModel.CancelCommand()
            });
        }

        private bool CanCommit() => !DialogContentController.ViewModel.Validator.ValidateObject(DialogContentController.ViewModel).Errors.Any();

        public DialogCommandViewModel CommitCommand { get; set; }

        public void SetDialogData(
            IList<RespondToMultipleTicketsTicketRecipientViewModel> ticketRecipientsViewModels,
            IList<TicketStatusViewModel> availableTicketStatuses,
            ISet<TicketKey> ticketKeysToRespondTo)
        {
            DialogContentController.ViewModel.TicketRecipients.AddRange(ticketRecipientsViewModels);
            DialogContentController.ViewModel.AvailableStatuses.AddRange(availableTicketStatuses);
            _ticketsToRespondTo = ticketKeysToRespondTo;
        }

        private async Task OnCommitAsync()
        {
            // ConfigureAwait(true) resumes on the captured context, so ConfirmDialogWith below
            // runs on the UI thread; when sending fails the dialog simply stays open.
            bool respondedSuccessfully = await _contentController.TryRespondToTicketsAsync().ConfigureAwait(true);
            if (respondedSuccessfully)
            {
                ConfirmDialogWith(CommitCommand, DialogConfirmationOptions.CloseDialog);
            }
        }

        private bool ValidateDialog()
        {
            // Both checks are evaluated before they are combined, so the assignment update and its
            // possible warning happen even when the form still has errors.
            bool hasNoValidationErrors = !DialogContentController.ViewModel.Validator.ValidateObject(DialogContentController.ViewModel).Errors.Any();
            bool ensureUserIsAssigned = EnsureUserIsAssignedToAllTickets();

            return hasNoValidationErrors && ensureUserIsAssigned;
        }

        private bool EnsureUserIsAssignedToAllTickets()
        {
            // This call changes the tickets' assignee, so validation has a side effect; it runs
            // for the current user's key each time ValidateDialog runs.
            bool isAssigned = _ticketService.TryUpdateBearbeiterForAnswering(_ticketsToRespondTo, _userAccountService.CurrentUser.BenutzerKey);

            if (!isAssigned)
            {
                _messageWindowService.ShowMessage(
                    Resources.MehrereTicketsBeantwortenDialog_Fehler_NichtAktiverBearbeiter_Text,
                    Resources.MehrereTicketsBeantwortenDialog_Fehler_NichtAktiverBearbeiter_Titel,
                    MessageBoxButton.Ok, MessageBoxIcon.Warning);
            }

            return isAssigned;
        }
    }
}
