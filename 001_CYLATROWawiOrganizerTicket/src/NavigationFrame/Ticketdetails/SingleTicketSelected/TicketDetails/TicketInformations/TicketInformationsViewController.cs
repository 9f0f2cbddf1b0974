/*
 * Backs the information panel of the selected ticket. It fills four observable lists (agents,
 * statuses, groups, priorities) and keeps the view model's selections in step with the ticket held
 * in _currentSelectedTicket. Changes the user makes to status, priority, agent or
 * customer/supplier are written through TicketService and then announced on the message hub, and
 * hub messages about the shown ticket update the selections here. Callers set the ticket with
 * SetCurrentSelectedTicket and then call RefreshViewModelData. The handlers copy the shared ticket
 * field into a local and do nothing while it is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Vorgangserkennung.MessageBusEvents;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Agent;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.UI;
using CYLATRO.Wawi.Organizer.Ticket.Messages;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands;
using CYLATRO.Wawi.Organizer.Ticket.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerOrLieferantControl;
using CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenView;
using CYLATRO.Wawi.Organizer.Ticket.StatusVerwaltung;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.KundeBearbeiten;
using StatusKey = CYLATRO.Data.Contracts.Keys.Ticketsystem.StatusKey;
using TicketKey = CYLATRO.Data.Contracts.Keys.Ticketsystem.TicketKey;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.TicketDetails.TicketInformations
{
   public sealed class TicketInformationsViewController : WawiContentControllerBase<TicketInformationsViewModel>
   {
      /// <summary>
      /// Groups of the shown ticket; its loader reads _currentSelectedTicket, so it has to be
      /// reloaded whenever the selection changes, which SetCurrentSelectedTicket does.
      /// </summary>
      private readonly ObservableDataSource<GruppeViewModel> _multiGruppeViewDatasource;
      private readonly IUserAccountService                   _userAccountService;
      private readonly IMessageHub                           _publisher;
      private readonly ObservableDataSource<TicketPriorityViewModel>            _prioritiesDatasource;
      private readonly ObservableDataSource<TicketStatusViewModel>              _statusesDatasource;
      /// <summary>
      /// Shared selection read by the handlers and GetGruppen; null means no ticket is shown.
      /// Handlers copy it to a local so the null check and the later use see the same instance.
      /// </summary>
      private TicketInformationsModel                        _currentSelectedTicket;
      private readonly TicketService                        _ticketService;
      private readonly ObservableDataSource<AssigneeViewModel>                  _assigneesDatasource;
      private readonly FindCustomerController               _findCustomerController;
      /// <summary>
      /// Holds the Guid returned by each hub subscription made in SubscribeForMessages.
      /// </summary>
      private readonly List<Guid>                           _messageBusSubscriptions = new List<Guid>();
      private readonly IVorgangserkennungWorker             _vorgangserkennungWorker;
      private readonly ICustomerService            _customerService;
      public TicketInformationsViewController(IDialogWindowService dialogWindowService, IUserAccountService userAccountService, IMessageHub publisher,
                                              IVorgangserkennungWorker vorgangserkennungWorker, TicketService ticketService,
                                              IKundeBearbeitenDialogService kundeBearbeitenDialogService, ICustomerService customerService)
      {
         _userAccountService       = userAccountService;
         _publisher                = publisher;
         _vorgangserkennungWorker  = vorgangserkennungWorker;
         _ticketService            = ticketService;
         _customerService     = customerService;
         // The command is given this controller itself as its argument.
         TicketInformationsCommands commands = new TicketInformationsCommands(new SetCurrentUserAsAgentCommand(this));
         // The loaders are handed over as delegates; OnInitializeAsync asks each data source to
         // refresh, and the groups source is refreshed again on every selection change.
         _assigneesDatasource = new ObservableDataSource<AssigneeViewModel>(GetAssignees);
         _statusesDatasource = new ObservableDataSource<TicketStatusViewModel>(GetStatuses);
         _multiGruppeViewDatasource = new ObservableDataSource<GruppeViewModel>(GetGruppen);
         _prioritiesDatasource = new ObservableDataSource<TicketPriorityViewModel>(GetTicketPriorities);
         MultiGruppeViewModel multiGruppeViewModel = new MultiGruppeViewModel(_multiGruppeViewDatasource);
         SubscribeForMessages();
         // SaveCustomerOnChange is passed as the post-commit action, so a customer or supplier
         // committed in that control is stored on the shown ticket.
         _findCustomerController =
             new FindCustomerController(dialogWindowService
                                      , kundeBearbeitenDialogService
                                      , userAccountService, _customerService
                                      ,
                                        SaveCustomerOnChange);
         ViewModel                              = new TicketInformationsViewModel(multiGruppeViewModel, commands,
                                                                                  _prioritiesDatasource,
                                                                                  _statusesDatasource, _assigneesDatasource, _findCustomerController.ViewModel);
         // The view model reports requested changes through these events; each handler ignores
         // them while no ticket is selected.
         ViewModel.TicketStatusChangeRequested += HandleViewModelChangeStatusAsync;
         ViewModel.TicketPriorityChangeRequested       += ViewModelOnTicketPriorityChangeRequested;
         ViewModel.TicketAgentChangeRequested += ViewModelOnAgentChangeRequested;
      }
      internal event EventHandler<TicketAnsprechpartnerChangedEventArgs> TicketKundeLieferantChanged;
      private void SubscribeForMessages()
      {
         // A saved status administration reloads the status list; ConfigureAwait(true) resumes on
         // the captured context.
         _messageBusSubscriptions.Add(_publisher.Subscribe<StatusVerwaltungSavedMessage>
            (async r => { await _statusesDatasource.RefreshDataAsync().ConfigureAwait(true); }));
         _messageBusSubscriptions.Add(_publisher.Subscribe<TicketStatusChangedMessage>(OnTicketStatusChanged));
         _messageBusSubscriptions.Add(_publisher.Subscribe<TicketBearbeiterChangedMessage>(OnTicketBearbeiterChanged));
      }
      /// <summary>
      /// Applies an agent change published by any sender, including this controller's own
      /// publishes, but only when the message lists the shown ticket's key. A null new agent clears
      /// the selection, and an agent missing from the loaded list also results in null.
      /// </summary>
      private void OnTicketBearbeiterChanged(TicketBearbeiterChangedMessage obj)
      {
         TicketInformationsModel currentSelectedTicket = _currentSelectedTicket;
         if (currentSelectedTicket == null || obj.TicketKeys == null)
            return;
         if (obj.TicketKeys.Any(ticketKeysThatChanged => ticketKeysThatChanged.Equals(currentSelectedTicket.Key)) == false)
            return;
         ViewModel.SelectedAgent = obj.NeuerBearbeiter == null
                                      ? null
                                      : ViewModel.AvailableAgentsDatasource.FirstOrDefault(x => x.Key == obj.NeuerBearbeiter.Key);
      }
      /// <summary>
      /// Example: a message for keys {A, B} while ticket B is shown selects the loaded status whose
      /// StatusKey matches; if none matches, the selection becomes null.
      /// </summary>
      private void OnTicketStatusChanged(TicketStatusChangedMessage obj)
      {
         TicketInformationsModel currentSelectedTicket = _currentSelectedTicket;
         if (currentSelectedTicket == null)
            return;
         if (obj.TicketKeys.Any(ticketKeysThatChanged => ticketKeysThatChanged.Equals(currentSelectedTicket.Key)) == false)
            return;
         ViewModel.SelectedStatus = ViewModel.AvailableStatuses.FirstOrDefault(x => x.StatusKey == obj.StatusKey);
      }
      /// <summary>
      /// Stores the committed customer and supplier on the shown ticket; either may be null, and
      /// then a null key is written. The store happens before the event is raised and before the
      /// ticket is pushed to the Vorgangserkennung worker, so both work on saved data.
      /// </summary>
      private void SaveCustomerOnChange(PostCommitActionParameter obj)
      {
         TicketInformationsModel currentSelectTicket = _currentSelectedTicket;
         if (currentSelectTicket == null)
            return;
         HashSet<TicketKey> affectedTickets = new HashSet<TicketKey> {currentSelectTicket.Key};
         _ticketService.UpdateTicketKundeAndLieferant(affectedTickets, obj.Customer?.KundeKey, obj.Lieferant?.LieferantKey);
         OnTicketKundeLieferantChanged(new TicketAnsprechpartnerChangedEventArgs(affectedTickets,
                                                        TicketAnsprechpartnerChangedEventUrsprung.Ticketdetails));
         _vorgangserkennungWorker.Push(affectedTickets);
      }
      /// <summary>
      /// Only agents of the connected Mandant are offered.
      /// </summary>
      private IEnumerable<AssigneeViewModel> GetAssignees()
      {
         return AgentService.GetAgents(_userAccountService.ConnectedMandantKey)
                            .Select(x => new AssigneeViewModel(x));
      }
      /// <summary>
      /// Reads the priority from the view model's current selection, so SelectedPriority must
      /// already be set when the event is raised.
      /// </summary>
      private void ViewModelOnTicketPriorityChangeRequested(object sender, TicketPriority e)
      {
         TicketInformationsModel currentSelectedTicket = _currentSelectedTicket;
         if (currentSelectedTicket == null)
            return;
         UpdateTicketPriority(currentSelectedTicket, ViewModel.SelectedPriority.Priority);
      }
      private void ViewModelOnAgentChangeRequested(object        sender, User user) 
      {
         TicketInformationsModel currentSelectedTicket = _currentSelectedTicket;
         if (currentSelectedTicket == null)
            return;
         UpdateToSelectedAgent(currentSelectedTicket, user);
      }
      /// <summary>
      /// async void because it is an event handler; the status written is the model behind the view
      /// model's SelectedStatus, which must be set when the event fires.
      /// </summary>
      private async void HandleViewModelChangeStatusAsync(object sender, StatusKey e)
      {
         TicketInformationsModel currentSelectedTicket = _currentSelectedTicket;
         if (currentSelectedTicket == null)
            return;
         await UpdateToSelectedStatusAsync(currentSelectedTicket, ViewModel.SelectedStatus.GetModel())
             .ConfigureAwait(false);
      }
      private IEnumerable<TicketStatusViewModel> GetStatuses()
      {
         return StatusService.GetAll().Select(x => new TicketStatusViewModel(x));
      }
      /// <summary>
      /// Yields every TicketPriority value except Unset, in ascending enum value order, so Unset
      /// can never be picked in the view.
      /// </summary>
      private IEnumerable<TicketPriorityViewModel> GetTicketPriorities()
      {
         return Enum.GetValues(typeof(TicketPriority))
                    .Cast<TicketPriority>()
                    .Where(priority => priority != TicketPriority.Unset)
                    .Select(priority => new TicketPriorityViewModel(priority));
      }
      /// <summary>
      /// Loads all four lists and the base initialization concurrently; the returned task completes
      /// once all five tasks have completed.
      /// </summary>
      protected override Task OnInitializeAsync()
      {
         return Task.WhenAll(_prioritiesDatasource.RefreshDataAsync(), _statusesDatasource.RefreshDataAsync(),
                             _multiGruppeViewDatasource.RefreshDataAsync(), _assigneesDatasource.RefreshDataAsync(),
                             base.OnInitializeAsync());
      }
      /// <summary>
      /// With no ticket an empty list is returned, so clearing the selection empties the groups
      /// view. Each group's Text is passed as both the first and the third argument.
      /// </summary>
      private IEnumerable<GruppeViewModel> GetGruppen()
      {
         var tm = _currentSelectedTicket;
         if (tm == null)
            return new List<GruppeViewModel>();
         return tm.Gruppen.Select(x => new GruppeViewModel(x.Text, x.Farbe, x.Text));
      }
      /// <summary>
      /// Does nothing while no ticket is selected.
      /// </summary>
      internal void RefreshViewModelData()
      {
         TicketInformationsModel currentSelectedTicket = _currentSelectedTicket;
         if (currentSelectedTicket != null)
            RefreshViewModelData(currentSelectedTicket);
      }
      /// <summary>
      /// Looks up each selection in the already loaded lists: agent by key (null when the ticket
      /// has none), priority by value, status by key. A value absent from its list yields a null
      /// selection.
      /// </summary>
      internal void RefreshViewModelData(TicketInformationsModel currentSelectedTicket)
      {
         currentSelectedTicket.ArgumentNotNull(nameof(currentSelectedTicket));

         ViewModel.SelectedAgent = currentSelectedTicket.HatBearbeiter
                                      ? ViewModel.AvailableAgentsDatasource.FirstOrDefault(
                                           x => x.Key == currentSelectedTicket.Bearbeiter.Key)
                                      : null;
         ViewModel.SelectedPriority = ViewModel.AvailablePriorities.FirstOrDefault(x => x.Priority == currentSelectedTicket.Prioritaet);
         ViewModel.SelectedStatus = ViewModel.AvailableStatuses.FirstOrDefault(x => Equals(currentSelectedTicket.StatusKey, 
                                                                                 x.GetModel().Key));
         // A customer takes precedence: a ticket with both customer and supplier shows only the
         // customer.
         if (currentSelectedTicket.HatKunde)
         {
            _findCustomerController.SetContact(currentSelectedTicket.Kunde);
            return;
         }
         if (currentSelectedTicket.HatLieferant)
         {
            _findCustomerController.SetContact(currentSelectedTicket.Lieferant);
            return;
         }
         // Without a customer or supplier the reply address falls back to the sender of the newest
         // message; without messages the address is null.
         _findCustomerController.RemoveContactName();
         _findCustomerController.SetResponseChannelAddress(currentSelectedTicket.Nachrichten.OrderByDescending(x => x.Erstelldatum)
                                                              .FirstOrDefault()?.AbsenderMailAdresse);
      }
      /// <summary>
      /// If the current user is not an agent in the connected Mandant, nothing is changed.
      /// </summary>
      internal void SetCurrentUserAsAgentForCurrentSelectedTicket()
      {
         User currentUser = AgentService.GetAgent(_userAccountService.CurrentUser.BenutzerKey, _userAccountService.ConnectedMandantKey);
         if (currentUser == null)
            return;
         SetAgentForCurrentSelectedTicket(currentUser);
      }
      /// <summary>
      /// Returns early when the user is already the selected agent, avoiding a redundant write and
      /// publish. The publish also reaches this controller's own OnTicketBearbeiterChanged
      /// subscription, which updates SelectedAgent.
      /// </summary>
      private void SetAgentForCurrentSelectedTicket(User user)
      {
         TicketInformationsModel currentSelectedTicket = _currentSelectedTicket;
         if (currentSelectedTicket == null)
            return;
         AssigneeViewModel selectedAgent = ViewModel.SelectedAgent;
         if (selectedAgent != null && selectedAgent.Key.Equals(user.Key))
            return;
         HashSet<TicketKey> affectedTickets = new HashSet<TicketKey> {currentSelectedTicket.Key};
         _ticketService.UpdateTicketBearbeiter(affectedTickets, user.Key);
         _publisher.Publish(new TicketBearbeiterChangedMessage(affectedTickets, user));
      }
      /// <summary>
      /// The ticket must not be null because its key is read directly; the change is stored before
      /// it is published.
      /// </summary>
      internal void UpdateTicketPriority(TicketInformationsModel ticket, TicketPriority priority)
      {
         TicketPriority ticketPriority = priority;
         HashSet<TicketKey> affectedTickets = new HashSet<TicketKey> {ticket.Key};
         _ticketService.UpdateTicketPriority(affectedTickets, ticketPriority);
         _publisher.Publish(new TicketPriorityChangedMessage(affectedTickets, ticketPriority));
      }
      /// <summary>
      /// A null agent clears the assignment: a null key is written and the message carries a null
      /// user, which OnTicketBearbeiterChanged turns into an empty selection.
      /// </summary>
      private void UpdateToSelectedAgent(TicketInformationsModel ticket, User agentModel)
      {
         HashSet<TicketKey> affectedTickets = new HashSet<TicketKey>{ticket.Key};
         _ticketService.UpdateTicketBearbeiter(affectedTickets, agentModel?.Key);
         _publisher.Publish(new TicketBearbeiterChangedMessage(affectedTickets, agentModel));
      }
      /// <summary>
      /// The store is awaited before the publish so listeners see the saved status; because of
      /// ConfigureAwait(false) the publish may run off the captured context.
      /// </summary>
      internal async Task UpdateToSelectedStatusAsync(TicketInformationsModel ticket, CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status.StatusModel status)
      {
         HashSet<TicketKey> ticketKeysToUpdate = new HashSet<TicketKey> {ticket.Key};
         await _ticketService.UpdateTicketStatusAsync(ticketKeysToUpdate, status.Key).ConfigureAwait(false);
         _publisher.Publish(new TicketStatusChangedMessage(ticketKeysToUpdate, status.Key, status.Name));
      }
      /// <summary>
      /// Only the groups list is reloaded here, synchronously; agent, priority, status and contact
      /// follow only after RefreshViewModelData.
      /// </summary>
      internal void SetCurrentSelectedTicket(TicketInformationsModel ticket)
      {
         _currentSelectedTicket = ticket;
         _multiGruppeViewDatasource.RefreshData();
      }
      /// <summary>
      /// A null selection makes GetGruppen return an empty list, clearing the groups view.
      /// </summary>
      internal void SetCurrentSelectedTicketNull()
      {
         SetCurrentSelectedTicket(null);
      }
      internal void SetCustomer(IKontaktModel customerModel)
      {
         _findCustomerController.SetContact(customerModel);
      }
      /// <summary>
      /// Changes only the displayed selection and writes nothing; a null agent or an unknown key
      /// clears it.
      /// </summary>
      internal void UpdateBearbeiterOnSelectedTickets(User agentModel)
      {
         ViewModel.SelectedAgent = ViewModel.AvailableAgentsDatasource.FirstOrDefault(availableAgent => availableAgent.Key == agentModel?.Key);
      }
      /// <summary>
      /// Raised after SaveCustomerOnChange has stored the contact, with the affected keys and the
      /// Ticketdetails origin.
      /// </summary>
      private void OnTicketKundeLieferantChanged(TicketAnsprechpartnerChangedEventArgs e)
      {
         TicketKundeLieferantChanged?.Invoke(this, e);
      }
   }
}
