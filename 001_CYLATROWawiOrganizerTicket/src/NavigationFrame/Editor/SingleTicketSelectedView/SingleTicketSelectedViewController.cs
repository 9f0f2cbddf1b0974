/*
 * Coordinates the pane shown for a single selected ticket: a ticket details pane, a message editor
 * and a note editor, each run by a child controller built here. Both editors get the same
 * SaveCommand and ResetCommand, and the details controller gets append commands pointing back
 * here, so saving and resetting from any pane are routed through this controller. Three visibility
 * flags on the view model decide which pane is shown, and ShowNoteEditor, ShowMessageEditor and
 * HideEditors each turn exactly one of them on. Selection, initialization and closing are
 * forwarded to all three children.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Easy.MessageHub;
using CYLATRO.Wawi.Contracts.Account;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Agent;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.OutboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.PredefinedAnswer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.Commands;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.CreateMessage;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.CreateNote;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.TicketDetails;
using CYLATRO.Data.Contracts.TransferObjects.Organizer;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView
{
    public class SingleTicketSelectedViewController : WawiContentControllerBase<SingleTicketSelectedViewModel>
    {
        private readonly IMessageWindowService _messageWindowService;
        private readonly CreateMessageViewController _createMessageViewController;
        private readonly CreateNoteViewController _createNoteController;
        private readonly TicketDetailsController _ticketDetailsViewController;
        /// <summary>
        /// Starts as an empty list so UpdateOnTicketChanged can read Count before any selection
        /// arrives; later it holds the very list passed to SetCurrentlySelectedTickets.
        /// </summary>
        private List<Core.Domain.Ticket.Ticket> _currentlySelectedTickets = new List<Core.Domain.Ticket.Ticket>();

        internal SingleTicketSelectedViewController(IMessageHub messageHub,
            IFileUploadFileSystemService fileSystemService,
            IDialogWindowService dialogWindowService,
            IRespondToMultipleTicketsService respondToMultipleTicketsService,
            IUserAccountService userAccountService,
            IDraftService draftService,
            ITicketService ticketService,
            IPredefinedAnswerService predefinedAnswerService,
            IAgentService agentService,
            IMessageWindowService messageWindowService,
            IOutboundCommunicationService outputChannelService,
            IInboundCommunicationService inputChannelService,
            ICustomerService customerService,
            IVorgangsDispatcher vorgangsDispatcher,
            ISignaturenService signaturenService)
        {
            _messageWindowService = messageWindowService;
            // One save and one reset command are created and handed to both editors, so either
            // editor's buttons run this controller's Save and ResetView.
            var saveCommand = new SaveCommand(Save);
            var resetCommand = new ResetCommand(this);
            _createMessageViewController = new CreateMessageViewController(fileSystemService, userAccountService,
                dialogWindowService, respondToMultipleTicketsService, draftService, signaturenService,
                predefinedAnswerService,
                ticketService, messageWindowService, saveCommand, resetCommand);
            _createNoteController = new CreateNoteViewController(fileSystemService, userAccountService, messageHub,
                ticketService, draftService, saveCommand, resetCommand);
            _ticketDetailsViewController = new TicketDetailsController(
                ticketService,
                dialogWindowService,
                userAccountService,
                messageHub,
                agentService,
                outputChannelService,
                inputChannelService,
                new AppendNoteCommand(this),
                new AppendMessageCommand(this),
                customerService,
                vorgangsDispatcher);

            // The composite view model only holds the children's view models, so the children must
            // be built before this line.
            ViewModel = new SingleTicketSelectedViewModel(_ticketDetailsViewController.ViewModel,
                _createMessageViewController.ViewModel, _createNoteController.ViewModel);
        }

        /// <summary>
        /// Shows only the note editor; Save checks this flag first to choose the note branch.
        /// </summary>
        public void ShowNoteEditor()
        {
            ViewModel.IsMessageEditorVisible = false;
            ViewModel.IsNoteEditorVisible = true;
            ViewModel.IsTicketDetailsViewVisible = false;
        }

        public void ShowMessageEditor()
        {
            ViewModel.IsMessageEditorVisible = true;
            ViewModel.IsNoteEditorVisible = false;
            ViewModel.IsTicketDetailsViewVisible = false;
        }

        public void ForceRefreshPostfaecher()
        {
            _ticketDetailsViewController.ForceRefreshPostfaecher();
        }

        protected override void OnClosing()
        {
            // After the base, each child controller is closed too, since this controller created
            // them and owns their lifetime.
            base.OnClosing();
            _createMessageViewController.Close();
            _createNoteController.Close();
            _ticketDetailsViewController.Close();
        }

        protected override Task OnInitializeAsync()
        {
            // The base and all three children initialize concurrently; the returned task completes
            // only when every one has finished, and faults if any of them fails.
            return Task.WhenAll(base.OnInitializeAsync(), _createMessageViewController.InitializeAsync(),
                _createNoteController.InitializeAsync(), _ticketDetailsViewController.InitializeAsync());
        }

        internal void ReloadTicketItems()
        {
            _ticketDetailsViewController.ReloadTicketItems();
        }

        /// <summary>
        /// Clears both editors' input, not just the visible one, then switches back to the details
        /// pane.
        /// </summary>
        internal void ResetView()
        {
            _createMessageViewController.ResetViewModel();
            _createNoteController.ResetViewModel();
            HideEditors();
        }

        private void HideEditors()
        {
            ViewModel.IsTicketDetailsViewVisible = true;
            ViewModel.IsMessageEditorVisible = false;
            ViewModel.IsNoteEditorVisible = false;
        }

        /// <summary>
        /// The note editor is checked before the message editor, so if both flags were set only the
        /// note would be saved. A validation error keeps the editor open with its input, because
        /// success becomes false and nothing after the branches runs. If neither editor is visible,
        /// success stays true and the reload, draft removal and reset still happen.
        /// </summary>
        private async Task Save()
        {
            var success = true;
            if (ViewModel.IsNoteEditorVisible)
            {
                // Any error from the note view model's validator blocks saving, and SaveInput is
                // then never called.
                var validationError = ViewModel.CreateNoteViewModel.Validator.ValidateObject(ViewModel.CreateNoteViewModel)
                    .Errors.Any();
                if (validationError)
                {
                    success = false;
                }
                else
                {
                    // Note saving is synchronous; only a true result clears the note editor's
                    // input here.
                    success = _createNoteController.SaveInput();
                    if (success)
                    {
                        _createNoteController.ResetViewModel();
                    }
                }
            }
            else if (ViewModel.IsMessageEditorVisible)
            {
                // Same validation gate for the message editor before anything is sent.
                var validationError = ViewModel.CreateMessageViewModel.Validator
                    .ValidateObject(ViewModel.CreateMessageViewModel)
                    .Errors.Any();
                if (validationError)
                {
                    success = false;
                }
                else
                {
                    // When sending fails, an error box is shown and the message editor keeps its
                    // input; because success is false, drafts are kept and the editor stays open.
                    success = await _createMessageViewController.SaveInputAsync();
                    if (!success)
                    {
                        _messageWindowService.ShowMessage(
                            CYLATRO_Wawi_Organizer_Ticket.NachrichtVersenden_Fehler_Text,
                            CYLATRO_Wawi_Organizer_Ticket.NachrichtVersenden_Fehler_Titel,
                            MessageBoxButton.Ok,
                            MessageBoxIcon.Error);
                    }
                    else
                    {
                        _createMessageViewController.ResetViewModel();
                    }
                }
            }

            // Reload ticket items, drop the current drafts, then clear both editors and return to
            // the details pane.
            if (success)
            {
                ReloadTicketItems();
                RemoveDrafts();
                ResetView();
            }
        }

        /// <summary>
        /// Both editors drop their draft for the current ticket, whichever one was actually saved.
        /// </summary>
        private void RemoveDrafts()
        {
            _createMessageViewController.RemoveDraftForCurrentTicket();
            _createNoteController.RemoveDraftForCurrentTicket();
        }

        /// <summary>
        /// Stores the list and forwards it to all three children; only the two editors receive
        /// saveAndRestoreDrafts, the details controller gets just the tickets.
        /// </summary>
        internal void SetCurrentlySelectedTickets(List<Core.Domain.Ticket.Ticket> tickets,
            bool saveAndRestoreDrafts)
        {
            _currentlySelectedTickets = tickets;
            _ticketDetailsViewController.SetCurrentlySelectedTickets(tickets);
            _createMessageViewController.SetCurrentlySelectedTickets(tickets, saveAndRestoreDrafts);
            _createNoteController.SetCurrentlySelectedTickets(tickets, saveAndRestoreDrafts);
        }

        internal void UpdateOnTicketChanged()
        {
            // Proceeds only when exactly one ticket is selected and it is not null. With two
            // selected the conditional yields null and the method returns; with one,
            // SingleOrDefault returns that ticket.
            if ((_currentlySelectedTickets.Count == 1 ? _currentlySelectedTickets.SingleOrDefault() : null) ==
                null)
            {
                return;
            }

            // Reloads items first, then refreshes the details and message editor UIs; the note
            // editor is not refreshed here.
            ReloadTicketItems();
            _ticketDetailsViewController.RefreshUi();
            _createMessageViewController.RefreshUi();
        }

        internal void SetCustomer(CustomerModel customerModel)
        {
            _ticketDetailsViewController.SetCustomer(customerModel);
        }

        internal void ForceRefreshSignaturen()
        {
            _createMessageViewController.ForceRefreshSignatures();
        }

        internal void UpdateTicketItems(List<Core.Domain.Ticket.Ticket> tickets)
        {
            _ticketDetailsViewController.ReloadTicketItems();
        }
    }
}
