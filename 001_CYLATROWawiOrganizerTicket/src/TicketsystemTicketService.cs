/*
 * Creates a ticket for a return after a permission check and a licence check. It builds a new
 * ticket pre-filled with the return's customer, a freshly drawn ticket number and the return
 * number as subject, and shows it in the create-ticket dialog. The edited ticket is saved through
 * the ticket service and announced on the message hub only when the dialog closes with its commit
 * command. The dialog controller is disposed whichever way the dialog closes.
 */
using System.Collections.Generic;
using CYLATRO.Data.Contracts.Gateways.NummernkreiseVerwaltung;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Data.Contracts.TransferObjects.Organizer;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Contracts.Account;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Creator;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Label;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.MessageBusEvents;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket
{
    public class TicketsystemTicketService : ITicketsystemTicketService
    {
        private readonly StatusService _statusService;
        private readonly INummernkreiseGateway _nummernkreiseGateway;
        private readonly IUserAccountService _userAccountService;
        private readonly IMessageWindowService _messageWindowService;
        private readonly IDialogWindowService _dialogWindowService;
        private readonly ITicketsystemRuntimeManager _runtimeManager;
        private readonly ILabelService _labelService;
        private readonly ITicketService _ticketService;
        private readonly Easy.MessageHub.IMessageHub _publisher;
        private readonly CYLATRO.Mvvm.Controller.IControllerBuilder _controllerBuilder;

        public TicketsystemTicketService(INummernkreiseGateway nummernkreiseGateway,
            IUserAccountService userAccountService, IMessageWindowService messageWindowService,
            CYLATRO.Mvvm.Controller.IControllerBuilder controllerBuilder, IDialogWindowService dialogWindowService,
            ITicketsystemRuntimeManager runtimeManager, ILabelService labelService, ITicketService ticketService,
            Easy.MessageHub.IMessageHub publisher)
        {
            _nummernkreiseGateway = nummernkreiseGateway;
            _userAccountService = userAccountService;
            _messageWindowService = messageWindowService;
            _controllerBuilder = controllerBuilder;
            _dialogWindowService = dialogWindowService;
            _runtimeManager = runtimeManager;
            _labelService = labelService;
            _ticketService = ticketService;
            _publisher = publisher;

            // The status service is built here on the injected ticket service instead of being
            // injected itself; it supplies the initial status of new tickets.
            _statusService = new StatusService(ticketService);
        }

        /// <summary>
        /// Permission is checked before the licence, and each failure shows its own error box and
        /// returns false, so a user without the right never sees the licence message.
        /// </summary>
        private bool CanCreateTicket()
        {
            if (!_userAccountService.AuthorizeCurrentUser(BenutzerRecht.TICKET_SYSTEM))
            {
                _messageWindowService.ShowMessage(CYLATRO_Wawi_Organizer_Ticket.KeineBerechtigung_MessageBox, CYLATRO_Wawi_Organizer_Ticket.KeineBerechtigung_MessageBox_Titel, 
                    MessageBoxButton.OK, MessageBoxIcon.Error);
                return false;
            }

            if (!_runtimeManager.IsLicensed())
            {
                _messageWindowService.ShowMessage(CYLATRO_Wawi_Organizer_Ticket.KeineLizenz_MessageBox, CYLATRO_Wawi_Organizer_Ticket.KeineLizenz_MessageBox_Titel, 
                    MessageBoxButton.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        
        public void CreateTicketForRetoure(RetoureTicketData retoureTicketData)
        {
            if (!CanCreateTicket())
            {
                return;
            }

            var dialogController = _controllerBuilder.CreateControllerOfType<CreateTicketDialog.CreateTicketDialogController>();

            // CreatorModel keeps the current user in a static property; it is filled only while
            // still empty, and this happens before the ticket is built.
            if (CreatorModel.CurrentUser == null)
            {
                CreatorModel.SetCurrentUser(_userAccountService.CurrentUser);
            }
            
            // New tickets start in the first status from the status service, with normal priority.
            var ticket = TicketFactory.CreateNewTicket(_statusService.GetFirst(), TicketPriority.Normal);

            // The return's customer key, contact data and company address are copied into a
            // customer model attached to the ticket.
            ticket.SetCustomer(new CustomerModel(new KundeKey(retoureTicketData.KKunde), retoureTicketData.Vorname,
                retoureTicketData.Name, retoureTicketData.Email, retoureTicketData.Telefon, retoureTicketData.Fax,
                new Company(retoureTicketData.FirmaName, retoureTicketData.Strasse, retoureTicketData.Stadt,
                    retoureTicketData.PLZ), retoureTicketData.Kundennummer));

            // The number is requested from the current user's primary company number range before
            // the dialog opens, so it is fetched even if the user later cancels.
            ticket.SetUniqueId(_nummernkreiseGateway.GetNextTicketNumber(_userAccountService.CurrentUser
                .PrimaryBenutzerFirmaKey, false));

            ticket.SetSubject(retoureTicketData.RetoureNummer);

            dialogController.SetTicketToEdit(ticket);
            
            // Runs when the dialog closes. GetChangedTicket returns the ticket as edited in the
            // dialog, which is stored and then published in a separate one-item list.
            void Action(IDialogCommandViewModel result)
            {
                if (result.Command is CreateTicketDialog.CommitTicketDialogCommand)
                {
                    var createdTicket = dialogController.GetChangedTicket();
                    _ticketService.CreateTickets(new List<Core.Domain.Ticket.Ticket>(1){ createdTicket });
                    _publisher.Publish(new TicketsCreatedMessage(new List<Core.Domain.Ticket.Ticket>(){createdTicket}));
                }
                // Disposal runs on commit and on any other close, so the controller is released
                // either way.
                dialogController.Dispose();
            }

            var windowSettings = new WindowSettings
            {
                WindowName = "CreateTicketDialogController"
            };

            _dialogWindowService.Show(dialogController, windowSettings, Action);
    }
    }
}
