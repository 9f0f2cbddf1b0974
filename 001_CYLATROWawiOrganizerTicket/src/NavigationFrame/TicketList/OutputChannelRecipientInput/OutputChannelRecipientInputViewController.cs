/*
 * Content controller for the recipient input dialog. It creates its own view model, lets callers
 * choose the editor type and label text, and checks the entered value. NewValueIsValid runs the
 * view model's validator, which holds the rule rejecting a null value. Before returning false, it
 * shows any errors to the user through the message window service.
 */
using System;

using CYLATRO.Mvvm.Validation;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.OutputChannelRecipientInput
{
    public class OutputChannelRecipientInputViewController : WawiContentControllerBase<OutputChannelRecipientInputViewModel>
    {
        #region ReadOnly Fields

        private readonly IMessageWindowService _messageWindowService;

        #endregion

        #region Constructor

        public OutputChannelRecipientInputViewController(IMessageWindowService messageWindowService)
        {
            _messageWindowService = messageWindowService;
            ViewModel = new OutputChannelRecipientInputViewModel();
        }

        #endregion

        #region Public Methods

        public void SetEditorToDisplay(EditorType type)
        {
            ViewModel.Type = type;
        }

        public bool NewValueIsValid()
        {
            ValidationResult validationErrors = ViewModel.Validator.ValidateObject(ViewModel);

            // Each error becomes one line of a single message; for example, two errors appear as
            // one box with two lines.
            if (!validationErrors.Errors.IsEmpty())
            {
                _messageWindowService.ShowMessage(String.Join(Environment.NewLine, validationErrors.Errors));
                return false;
            }

            return true;
        }

        public void SetTextEditLabel(string editorOfLabel)
        {
            ViewModel.NameOfPropertyToEdit = editorOfLabel;
        }

        #endregion
    }
}
