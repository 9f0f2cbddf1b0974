/*
 * Dialog controller for replying to several tickets at once. The constructor sets the header texts
 * and two buttons: send, which is guarded by ValidateDialog and carries the confirm command, and
 * cancel. Callers fill the content view model through the internal setters, loading statuses
 * before preselecting one. Afterwards, GetDialogResult packs the checked recipients, subject, text
 * and status choice into one object.
 */
using System.Collections.Generic;
using System.Linq;

using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Shared;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.RespondToMultipleTickets
{
    public sealed class RespondToMultipleTicketsDialogController : DialogController<RespondToMultipleTicketsController>
    {
        #region Constructor

        public RespondToMultipleTicketsDialogController(RespondToMultipleTicketsController contentController) : base(contentController)
        {
            HeaderInformation.Title = Core.CYLATRO_Wawi_Organizer_Ticket.MehrereTicketsBeantwortenDialog_Titel;
            HeaderInformation.SubTitle = Core.CYLATRO_Wawi_Organizer_Ticket.MehrereTicketsBeantwortenDialog_Subtitle;
            
            DialogCommands.AddRange(new[]
            {
                new DialogCommandViewModel(Core.CYLATRO_Wawi_Organizer_Ticket.MehrereTicketsBeantwortenDialog_ButtonSenden,
                    ValidateDialog, new ConfirmRespondToMultipleTicketsCommand(), DialogResult.Ok),

                new DialogCommandViewModel(CYLATRO.Wawi.Contracts.Properties.Resources.CommonButton_Abbrechen_WithHotkey, null, DialogResult.Cancel)
            });
        }

        #endregion

        #region Private Methods

        private bool ValidateDialog()
        {
            var validationResult = DialogContentController.ViewModel.Validator.ValidateObject(DialogContentController.ViewModel);
            // Runs both the subject rule and the text rule. Unlike the recipient input dialog, it
            // shows no message and only reports whether the error list is empty.
            return !validationResult.Errors.Any();
        }

        #endregion

        internal void SetResponseText(string responseText)
        {
            DialogContentController.ViewModel.ResponseText = responseText;
        }

        internal void SetTicketRecipientViewModels(IEnumerable<RespondToMultipleTicketsTicketRecipientViewModel> ticketRecipientsViewModels)
        {
            // Appends rather than replaces, so calling this a second time adds the same recipients
            // again.
            DialogContentController.ViewModel.TicketRecipients.AddRange(ticketRecipientsViewModels);
        }

        internal void SetTicketStatusViewModels(List<TicketStatusViewModel> ticketStatusViewModels)
        {
            // Must run before SetTicketStatusToUpdateTo, because that method searches this
            // collection for the status key.
            DialogContentController.ViewModel.AvailableStatuses.AddRange(ticketStatusViewModels);
        }

        internal RespondToMultipleTicketsDialogResult GetDialogResult()
        {
            // Takes only the recipients that are still checked and copies them into a new list. If
            // no status is selected, the status model is null.
            return new RespondToMultipleTicketsDialogResult(
                DialogContentController.ViewModel.TicketRecipients.Where(x => x.IsChecked).ToList(),
                DialogContentController.ViewModel.ResponseSubject,
                DialogContentController.ViewModel.ResponseText,
                DialogContentController.ViewModel.UpdateStatusAfterwards,
                DialogContentController.ViewModel.SelectedStatus?.GetModel());
        }

        internal void SetTicketStatusToUpdateTo(StatusKey status)
        {
            DialogContentController.SetTicketStatusToUpdateTo(status);
        }
    }
}
