/*
 * Opens the ticket system window no more than once at a time. A flag is set when the dialog is
 * shown and cleared in its close callback, and while it is set further calls return false with no
 * message. Otherwise permission and then licence are checked, and each failure shows an error box
 * and returns false. On success a dialog controller is created and shown, and the caller's
 * callback is passed on to the window service.
 */
using System;
using JetBrains.Annotations;
using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Contracts.Licence;

namespace CYLATRO.Wawi.Organizer.Ticket
{
    [UsedImplicitly]
    public class TicketsystemWindowService : ITicketsystemWindowService
    {
        private readonly IUserAccountService _userAccountService;
        private readonly IMessageWindowService _messageWindowService;
        private readonly IDialogWindowService _dialogWindowService;
        private readonly ITicketsystemRuntimeManager _runtimeManager;
        private readonly CYLATRO.Mvvm.Controller.IControllerBuilder _controllerBuilder;
        private bool _ticketsystemIsOpen;

        public TicketsystemWindowService(IUserAccountService userAccountService,
            IMessageWindowService messageWindowService, CYLATRO.Mvvm.Controller.IControllerBuilder controllerBuilder, 
            IDialogWindowService dialogWindowService, ITicketsystemRuntimeManager runtimeManager)
        {
            _userAccountService = userAccountService;
            _messageWindowService = messageWindowService;
            _controllerBuilder = controllerBuilder;
            _dialogWindowService = dialogWindowService;
            _runtimeManager = runtimeManager;
        }

        public bool TryOpenTicketsystemWindow(Action initializedCallback)
        {
            if (_ticketsystemIsOpen)
            {
                return false;
            }

            if (!_userAccountService.AuthorizeCurrentUser(BenutzerRecht.TICKET_SYSTEM))
            {
                _messageWindowService.ShowMessage(CYLATRO_Wawi_Organizer_Ticket.KeineBerechtigung_MessageBox, CYLATRO_Wawi_Organizer_Ticket.KeineBerechtigung_MessageBox_Titel, 
                    MessageBoxButton.OK, MessageBoxIcon.Error);
                return false;
            }

            if (!_runtimeManager.IsTicketsystemLicensed())
            {
                _messageWindowService.ShowMessage(CYLATRO_Wawi_Organizer_Ticket.KeineLizenz_MessageBox, CYLATRO_Wawi_Organizer_Ticket.KeineLizenz_MessageBox_Titel, 
                    MessageBoxButton.OK, MessageBoxIcon.Error);
                return false;
            }

            var dialogController = _controllerBuilder.CreateControllerOfType<TicketsystemDialogController>();

            // The close callback disposes the controller and clears the flag, so the window can be
            // opened again afterwards.
            void Action(IDialogCommandViewModel result)
            {
                dialogController.Dispose();
                _ticketsystemIsOpen = false;
            }

            // Default window settings are used, and initializedCallback is handed to the window
            // service unchanged.
            _dialogWindowService.Show(dialogController, default, Action, initializedCallback);
            // The assignment marks the window as open and also supplies the true return value.
            return _ticketsystemIsOpen = true;
        }
    }
}
