/*
 * Hosts the respond-to-multiple-tickets content controller in a dialog with a send button and a
 * cancel button. The caller fills it through SetDialogData, supplying recipient rows, selectable
 * statuses and the ticket keys, and OnInitialize then aligns each row's selected channel with an
 * entry of its own channel list. The send command is enabled only while the content view model's
 * validator reports no errors. ValidateDialog, given to the send button, checks the inputs again
 * and also asks the ticket service to update the Bearbeiter of every ticket to the current user,
 * showing a message if that fails. Sending itself is delegated to the content controller, and the
 * dialog closes only when that reports success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.MultipleTicketsSelected.RespondToMultipleTickets
{
    public sealed class RespondToMultipleTicketsDialogController : DialogController<RespondToMultipleTicketsController>
    {
        /// <summary>
        /// Filled by SetDialogData and read by EnsureUserIsAssignedToAllTickets, so SetDialogData
        /// has to run before validation takes place.
        /// </summary>
        private ISet<TicketKey> _ticketsToRespondTo;
        private readonly IUserAccountService _userAccountService;
        private readonly IMessageWindowService _messageWindowService;
        private readonly TicketService _ticketService;
        private readonly RespondToMultipleTicketsController _contentController;

        public RespondToMultipleTicketsDialogController(RespondToMultipleTicketsController contentController,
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

            // The command's CanExecute is CanCommit, and ConfigureAwait(true) keeps the
            // continuation on the captured context, where ConfirmDialogWith runs.
            CommitCommand = new DialogCommandViewModel(
                Resources.MehrereTicketsBeantwortenDialog_ButtonSenden,
                ValidateDialog,
                new DelegateCommand(async () => await OnCommitAsync().ConfigureAwait(true), CanCommit));

            DialogCommands.AddRange(new[]
            {
                CommitCommand,
                DialogCommandViewModel.CancelCommand()
            });
        }

        public DialogCommandViewModel CommitCommand { get; set; }

        protected override void OnInitialize()
        {
            // Replaces each row's selected channel with the entry from its own ResponseChannels
            // that has the same channel key, so the selection is one of the list items. Single
            // throws when no entry or more than one entry shares that key, and a null
            // SelectedResponseChannel throws before the lookup.
            foreach (var viewModel in DialogContentController.ViewModel.TicketRecipients)
            {
                viewModel.SelectedResponseChannel = viewModel.ResponseChannels.Single(x => 
                    x.GetResponseChannelModel().Key == viewModel.SelectedResponseChannel.GetResponseChannelModel().Key);
            }

            base.OnInitialize();
        }

        private bool CanCommit()
        {
            // Enabled only while the validator finds no errors on the content view model.
            var propertyErrorse = DialogContentController.ViewModel.Validator.ValidateObject(DialogContentController.ViewModel,
                CYLATRO.Mvvm.Validation.ValidationCompleteness.First);

            return !propertyErrorse.Errors.Any();
        }

        public void SetDialogData(IList<RespondToMultipleTicketsTicketRecipientViewModel> ticketRecipientsViewModels,
            IList<TicketStatusViewModel> availableTicketStatuses,
            ISet<TicketKey> ticketKeysToRespondTo)
        {
            // AddRange appends to the existing collections, so a second call would add the rows
            // and statuses again instead of replacing them.
            DialogContentController.ViewModel.TicketRecipients.AddRange(ticketRecipientsViewModels);
            DialogContentController.ViewModel.AvailableStatuses.AddRange(availableTicketStatuses);

            _ticketsToRespondTo = ticketKeysToRespondTo;
        }

        private async Task OnCommitAsync()
        {
            // When TryRespondToTicketsAsync returns false the dialog stays open, with its inputs
            // unchanged.
            if (await _contentController.TryRespondToTicketsAsync().ConfigureAwait(true))
            {
                ConfirmDialogWith(
                    CommitCommand,
                    DialogConfirmationOptions.CloseWhenConfirmed);
            }
        }

        private bool ValidateDialog()
        {
            var inputValuesAreValid = !DialogContentController.ViewModel.Validator
                .ValidateObject(DialogContentController.ViewModel, CYLATRO.Mvvm.Validation.ValidationCompleteness.First)
                .Errors.Any();

            // Runs even when the inputs are invalid, because both results are computed before they
            // are combined, so each call attempts the Bearbeiter update.
            var currentUserAssignedToAllTickets = EnsureUserIsAssignedToAllTickets();

            return inputValuesAreValid && currentUserAssignedToAllTickets;
        }

        private bool EnsureUserIsAssignedToAllTickets()
        {
            // Passes all stored keys with the current user's BenutzerKey; a false result shows an
            // information message and makes ValidateDialog return false.
            var updateSuccessful = _ticketService.TryUpdateBearbeiterForAnswering(_ticketsToRespondTo,
                _userAccountService.CurrentUser.BenutzerKey);

            if (!updateSuccessful)
            {
                _messageWindowService.ShowMessage(Resources.MehrereTicketsBeantwortenDialog_Fehler_NichtAktiverBearbeiter_Text, 
                    Resources.MehrereTicketsBeantwortenDialog_Fehler_NichtAktiverBearbeiter_Titel, 
                    MessageBoxButton.Ok, MessageBoxIcon.Information);
            }

            return updateSuccessful;
        }
    }
}
