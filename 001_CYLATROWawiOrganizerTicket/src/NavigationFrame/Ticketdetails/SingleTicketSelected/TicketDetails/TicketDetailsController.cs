/*
 * Shows the details pane for one selected ticket: its header, customer information, recent
 * customer metadata and a list of message, phone-call and note items built from the selected
 * ticket model. Item contents load lazily through a shared cache the first time an item is
 * expanded. Collapse changes on the items are watched through one throttled Rx subscription, which
 * is torn down and rebuilt whenever the controller collapses items itself or replaces the list.
 * Link clicks, embedded-image permissions and trusted-sender entries come from the items through
 * the controller interfaces it implements. Customer-change events from the information
 * sub-controller are forwarded to this controller's listeners.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.CoreConnector.Contracts.Servicedesk;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.TicketDetails.RecentMetadata;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.TicketDetails.ShowEmbeddedImages;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.TicketDetails.TicketInformations;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.UserManagement.Contracts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using MessageBoxButton = CYLATRO.Wawi.Contracts.Windows.MessageBox.MessageBoxButton;
using DialogResult = CYLATRO.Wawi.Contracts.Windows.Dialog.DialogResult;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.TicketDetails
{
    public sealed class TicketDetailsController : WawiContentControllerBase<TicketDetailsViewModel>, ICanOpenVorgangController, IShowEmbeddedImagesController
    {
        /// <summary>
        /// Owned by this controller and disposed with it; the Load*Data methods and GetMessageData
        /// all pass it an item key plus a loader delegate, so item content is requested through one
        /// place.
        /// </summary>
        private readonly TicketCache _ticketCache = new TicketCache();

        /// <summary>
        /// Null until SetSelectedTicket and again after SetCurrentSelectedTicketNull; the
        /// Add*ToModel methods dereference it, so they need a selected ticket.
        /// </summary>
        private TicketdetailsModel _currentSelectedTicket;
        private readonly TicketInformationsViewController _ticketInformationsController;

        private readonly IVorgangsDispatcher _vorgangsDispatcher;
        private readonly IUserAccountService _userAccountService;
        private readonly TicketService _ticketService;
        private readonly IFilesystemAccessService _filesystemAccessService;
        private readonly IMessageWindowService _messageWindowService;
        private readonly AttachmentViewModelFactory _attachmentsViewModelFactory;

        /// <summary>
        /// Built from Application.Current.Dispatcher when the controller is constructed, so an
        /// application instance must exist by then; the throttled item events are marshalled back
        /// onto the UI thread through it.
        /// </summary>
        private readonly SynchronizationContext _uiSynchronizationContext =
            new System.Windows.Threading.DispatcherSynchronizationContext(Application.Current.Dispatcher);

        private readonly RecentMetadataController _recentMetadataController;

        /// <summary>
        /// The current merged PropertyChanged subscription over the ticket items; null until the
        /// first ResumeCollapseNotifications, replaced on every resume.
        /// </summary>
        private IDisposable _ticketItemsObservables;

        private readonly IAnhangWhitelistAggregate _anhangWhitelistAggregate;
        private readonly IAnhangWhitelistService _anhangWhitelistService;
        private readonly IServicedeskCoreConnector _servicedeskCoreConnectorService;
         /// <summary>
         /// TicketDetailsController internal constructor
         /// </summary>
        internal TicketDetailsController(
            IUserAccountService userAccountService,
            TicketDetailsCommands commands,
            IVorgangsDispatcher vorgangsDispatcher,
            TicketService ticketService,
            IFilesystemAccessService filesystemAccessService,
            IMessageWindowService messageWindowService,
            AttachmentViewModelFactory attachmentsViewModelFactory,
            RecentMetadataController recentMetadataController,
            IAnhangWhitelistAggregate anhangWhitelistAggregate,
            IAnhangWhitelistService anhangWhitelistService,
            TicketInformationsViewController ticketInformationsController,
            IServicedeskCoreConnector servicedeskCoreConnectorService)
        {
            // Keeps the injected services; the sub-controllers' view models become parts of this
            // controller's view model.
            _userAccountService = userAccountService;
            _vorgangsDispatcher = vorgangsDispatcher;
            _ticketService = ticketService;
            _filesystemAccessService = filesystemAccessService;
            _messageWindowService = messageWindowService;
            _attachmentsViewModelFactory = attachmentsViewModelFactory;
            _recentMetadataController = recentMetadataController;
            _anhangWhitelistAggregate = anhangWhitelistAggregate;
            _anhangWhitelistService = anhangWhitelistService;
            _ticketInformationsController = ticketInformationsController;
            _servicedeskCoreConnectorService = servicedeskCoreConnectorService;

            // Re-raised through OnTicketKundeLieferantChanged so listeners of this controller get
            // it as the sender.
            _ticketInformationsController.TicketKundeLieferantChanged += OnTicketKundeLieferantChanged;

            ViewModel = new TicketDetailsViewModel(_ticketInformationsController.ViewModel, commands, recentMetadataController.ViewModel);
        }

        internal event EventHandler<NachrichtViewModel> AllowAllImagesChanged;

        internal event EventHandler<TicketAnsprechpartnerChangedEventArgs> TicketKundeLieferantChanged;

        /// <summary>
        /// The information sub-controller is initialized before the base initialization;
        /// ConfigureAwait(true) keeps both continuations on the captured context.
        /// </summary>
        protected override async Task OnInitializeAsync()
        {
            await _ticketInformationsController.InitializeAsync().ConfigureAwait(true);

            await base.OnInitializeAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// Creates the Ticket Items (Nachrichten, Telefonate, Notizen)
        /// </summary>
        private IEnumerable<TicketItemViewModel> CreateTicketItems()
        {
            // The factory gets this controller and the services, and returns the items ordered by
            // creation.
            var ticketDetailsModel = _currentSelectedTicket;
            var ticketItemVMs = TicketItemViewModelFactory.CreateViewModelsOrderedByCreation(
                ticketDetailsModel, this, _userAccountService, _ticketService, _filesystemAccessService,
                ControllerBuilder, _attachmentsViewModelFactory, _messageWindowService, _servicedeskCoreConnectorService);

            // A ticket with no items is treated as invalid, and the exception message names the
            // ticket key, for example kTicket=42.
            if (ticketItemVMs.IsEmpty())
            {
                throw new InvalidOperationException(
                    "Das Ticket mit kTicket=" + ticketDetailsModel.Key.Identifier.ToString(CultureInfo.InvariantCulture) +
                    " hat offenbar keinerlei Nachrichten. Das darf nicht sein.");
            }

            return ticketItemVMs;
        }

        /// <summary>
        /// Does nothing while no ticket is selected. Otherwise it replaces the whole item list,
        /// rewires the collapse subscription and expands the newest item.
        /// </summary>
        internal void ReloadTicketItems()
        {
            if (_currentSelectedTicket == null)
            {
                return;
            }

            // The old subscription is dropped before the list is replaced, so events from the
            // discarded items no longer reach the handler.
            SuspendCollapseNotifications();
            ViewModel.TicketItemsDatasource = new(CreateTicketItems());
            ResumeCollapseNotifications();
            // Expanding the newest item after resuming lets its IsCollapsed change go through the
            // handler, which loads its content and collapses the others. With items created at
            // 09:00, 10:00 and 11:00, the 11:00 item is expanded.
            ViewModel.TicketItemsDatasource.MaxBy(x => x.CreationDate).Expand();
        }

        private void ResumeCollapseNotifications()
        {
            // Snapshots the current items; only these are observed, so items added later are not
            // watched until the next resume.
            var ticketItems = ViewModel.TicketItemsDatasource.ToList();
            // Disposes any earlier subscription first, so each resume leaves exactly one active
            // subscription.
            SuspendCollapseNotifications();

            _ticketItemsObservables = ticketItems
                .Select(o => Observable.FromEventPattern<PropertyChangedEventHandler, PropertyChangedEventArgs>(
                    handler => o.PropertyChanged += handler,
                    handler => o.PropertyChanged -= handler))
                .Merge()
                .Throttle(TimeSpan.FromMilliseconds(50))
                .ObserveOn(_uiSynchronizationContext)
                .Subscribe(args => HandleTicketItemPropertyChanged(args.Sender, args.EventArgs));
        }

        private void SuspendCollapseNotifications()
        {
            _ticketItemsObservables?.Dispose();
        }

        /// <summary>
        /// Tears down the item subscription, the information sub-controller and the cache.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _ticketItemsObservables?.Dispose();
            _ticketInformationsController.Dispose();
            _ticketCache.Dispose();
        }

        /// <summary>
        /// if Nachrichteninhalt is not initalized, start thread to load content from db
        /// if first Nachricht changed to not-collapsed, collapse all others
        /// </summary>
        private void HandleTicketItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Ignores senders that are not ticket items.
            if (sender is not TicketItemViewModel ticketItemViewModel)
            {
                return;
            }

            switch (e.PropertyName)
            {
                case nameof(TicketItemViewModel.IsCollapsed):
                    {
                        // Content is loaded only on the first expansion; the runtime type picks
                        // the matching loader.
                        if (!ticketItemViewModel.IsCollapsed && !ticketItemViewModel.MessageDisplayViewModel.IsInitialized)
                        {
                            switch (ticketItemViewModel)
                            {
                                case NachrichtViewModel nachrichtViewModel:
                                    LoadNachrichtData(nachrichtViewModel);
                                    break;

                                case NotizViewModel notizViewModel:
                                    LoadNotizData(notizViewModel);
                                    break;

                                case TelefonatViewModel telefonatViewModel:
                                    LoadTelefonatData(telefonatViewModel);
                                    break;
                            }
                        }

                        // A collapse only updates CurrentVisibleMessage, while an expansion also
                        // collapses every other item.
                        if (!ticketItemViewModel.IsCollapsed)
                        {
                            CloseAllItemsExcept(ticketItemViewModel);
                        }

                        // Set on both expansion and collapse, so it tracks the item whose collapse
                        // state changed most recently.
                        ViewModel.CurrentVisibleMessage = ticketItemViewModel.MessageDisplayViewModel;
                        break;
                    }

                case nameof(TicketItemViewModel.AllowAllImages):
                    {
                        // The cast relies on AllowAllImages changes coming only from
                        // NachrichtViewModel items.
                        RaiseAllowAllImagesChanged((NachrichtViewModel)ticketItemViewModel);
                        break;
                    }
            }
        }

        private void LoadNachrichtData(NachrichtViewModel nachrichtViewModel)
        {
            var data = GetMessageData(nachrichtViewModel.TicketdetailsNachricht);
            nachrichtViewModel.InitializeWith(data);
        }

        private void LoadTelefonatData(TelefonatViewModel telefonatViewModel)
        {
            // TicketService.LoadTelefonatData is a static call, and the cache is keyed by
            // TelefonatKey.
            var data = _ticketCache.GetOrLoadTelefonatData(telefonatViewModel.TelefonatKey, () => TicketService.LoadTelefonatData(telefonatViewModel.TicketdetailsTelefonat));
            telefonatViewModel.InitializeWith(data);
        }

        private void LoadNotizData(NotizViewModel notizViewModel)
        {
            // Same pattern as telephone calls, keyed by NotizKey.
            var data = _ticketCache.GetOrLoadNotizData(notizViewModel.NotizKey, () => TicketService.LoadNotizData(notizViewModel.TicketdetailsNotiz));
            notizViewModel.InitializeWith(data);
        }

        private void CloseAllItemsExcept(TicketItemViewModel changedItem)
        {
            // Notifications are suspended so the Collapse calls below do not feed back into the
            // handler; ToList snapshots the items before iterating.
            SuspendCollapseNotifications();
            foreach (var item in ViewModel.TicketItemsDatasource.Where(item => item != changedItem).ToList())
            {
                item.Collapse();
            }
            // Re-subscribes to the same item set once all the others are collapsed.
            ResumeCollapseNotifications();
        }


        internal void SetCustomer(IKontaktModel customerModel)
        {
            _ticketInformationsController.SetCustomer(customerModel);
        }

        /// <summary>
        /// Updates the information controller, header and recent metadata for the new ticket. The
        /// item list is rebuilt only when ReloadTicketItems is called.
        /// </summary>
        internal void SetSelectedTicket(TicketdetailsModel ticket)
        {
            // Assigned first because later steps and ReloadTicketItems read this field.
            _currentSelectedTicket = ticket;
            // The information sub-controller gets a model derived from the ticket before
            // RefreshViewModelData is called on it.
            _ticketInformationsController.SetCurrentSelectedTicket(TicketInformationsModelFactory.CreateFrom(ticket));
            ViewModel.HeaderText = string.Format(CultureInfo.CurrentCulture, Resources.Ticketdetails_Header, _currentSelectedTicket.UniqueId);
            _ticketInformationsController.RefreshViewModelData();

            // Recent metadata is loaded only for tickets with a customer, and its section is
            // hidden otherwise.
            if (ticket.Kunde != null)
            {
                _recentMetadataController.InitializeData(ticket.Kunde.KundeKey, ticket.TicketRecentCustomerData);
            }

            ViewModel.RecentMetadataVisibility = ticket.Kunde == null ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// After this, ReloadTicketItems returns early until another ticket is selected.
        /// </summary>
        internal void SetCurrentSelectedTicketNull()
        {
            _currentSelectedTicket = null;
            _ticketInformationsController.SetCurrentSelectedTicketNull();
        }

        internal TicketdetailsNachrichtMitInhalt GetMessageData(TicketdetailsNachricht message)
        {
            // Loads through the cache, keyed by the message key; the loader gets the current user
            // and the attachment whitelist.
            return _ticketCache.GetOrLoadMessageData(
                message.Key,
                () => TicketService.LoadMessageData(message, _userAccountService.CurrentUser, _anhangWhitelistAggregate));
        }

        internal void AddMessageToModel(TicketdetailsNachricht message)
        {
            // The Add*ToModel methods change only the ticket model; new item view models appear
            // after the next ReloadTicketItems.
            _currentSelectedTicket.AddNachricht(message);
        }

        internal void AddTelefonatToModel(Telefonat telefonat)
        {
            // Converts the domain telephone call into the details model, keeping creator key and
            // name, time, direction, number, attachment flag and key.
            var telefonatModel = new TicketdetailsTelefonat(new ErstellerDataForUi(telefonat.User.Key, telefonat.User.Name), telefonat.CreationDate, telefonat.Direction, telefonat.Telefonnummer, telefonat.HasAttachments(), telefonat.Key);
            _currentSelectedTicket.AddTelefonat(telefonatModel);
        }

        internal void AddNotizToModel(Note notiz)
        {
            // Converts the domain note into the details model the same way, without call-specific
            // fields.
            var notizModel = new TicketdetailsNotiz(new ErstellerDataForUi(notiz.Ersteller.Key, notiz.Ersteller.Name), notiz.CreationDate, notiz.HasAttachments(), notiz.Key);
            _currentSelectedTicket.AddNotiz(notizModel);
        }

        internal void UpdateBearbeiterOnSelectedTickets(User agentModel)
        {
            _ticketInformationsController.UpdateBearbeiterOnSelectedTickets(agentModel);
        }

        internal void RaiseAllowAllImagesChanged(NachrichtViewModel e)
        {
            AllowAllImagesChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Ticket-system links open the matching record through the dispatcher. Any other link
        /// first asks the user in a Yes/No warning box and starts a process for the URI only on
        /// Yes.
        /// </summary>
        public void Open(DevExpress.XtraRichEdit.API.Native.Hyperlink parameterHyperlink)
        {
            if (MailContentParser.IsTicketsystemHyperlink(parameterHyperlink.NavigateUri))
            {
                VorgangsDefintion ticketLinkData = MailContentParser.GetVorgangsDefinitionFromLink(parameterHyperlink.NavigateUri);
                _vorgangsDispatcher.OpenVorgang(ticketLinkData);
            }
            else
            {
                var dialogResult = _messageWindowService.ShowMessage(
                    string.Format(CultureInfo.CurrentCulture,
                        Resources.Ticketdetails_Nachrichtinhalt_KlickAufLink_Messagebox_Text,
                        parameterHyperlink.NavigateUri),
                    Resources.Ticketdetails_Nachrichtinhalt_KlickAufLink_Messagebox_Titel,
                    MessageBoxButton.YesNo,
                    MessageBoxIcon.Warning,
                    false);
                if (dialogResult == DialogResult.Yes)
                {
                    // The using declaration disposes the returned Process object right away; the
                    // started program keeps running.
                    using var process = Process.Start(parameterHyperlink.NavigateUri);
                }
            }
        }

        /// <summary>
        /// Saves the setting for the current user, then updates the one matching message view
        /// model. Single throws if no message, or more than one, matches the key.
        /// </summary>
        public void ShowEmbeddedImagesFor(TicketItemKey key)
        {
            _ticketService.EnableEmbeddedImagesFor(key, _userAccountService.CurrentUser.BenutzerKey);
            var nachrichtViewModel = ViewModel.TicketItemsDatasource.OfType<NachrichtViewModel>().Single(x => x.MatchesMessageKey(key));
            nachrichtViewModel.EmbeddedImagesOptionsVisibility = Visibility.Collapsed;
            // Setting AllowAllImages goes through the item handler and raises
            // AllowAllImagesChanged if the view model sends a property change for it.
            nachrichtViewModel.AllowAllImages = true;
        }

        /// <summary>
        /// Adds the message creator's address to the trusted-sender list and saves it for the
        /// current user.
        /// </summary>
        public void AddAdressToTrustedList(TicketItemKey key)
        {
            var nachrichtViewModel = ViewModel.TicketItemsDatasource.OfType<NachrichtViewModel>().Single(x => x.MatchesMessageKey(key));

            if (_anhangWhitelistAggregate.DoesAbsenderExist(AbsenderTyp.Absenderadresse, nachrichtViewModel.Creator))
            {
                // If it already exists, do nothing
                return;
            }

            // This doesn't run if the adresse already exists
            _anhangWhitelistAggregate.AddNewAbsender(AbsenderTyp.Absenderadresse, nachrichtViewModel.Creator);
            // The whole aggregate is saved for the current user, not just the new entry.
            _anhangWhitelistService.SaveVertrauenswuerdigeAbsender(_userAccountService.CurrentUser.BenutzerKey, _anhangWhitelistAggregate);

            // Reached only when a new entry was added; if the address was already trusted, the
            // image options stay as they are.
            nachrichtViewModel.EmbeddedImagesOptionsVisibility = Visibility.Collapsed;
            nachrichtViewModel.AllowAllImages = true;
        }

        /// <summary>
        /// Same steps as AddAdressToTrustedList, but the creator is added with AbsenderTyp.Domain.
        /// </summary>
        public void AddDomainToTrustedList(TicketItemKey key)
        {
            var nachrichtViewModel = ViewModel.TicketItemsDatasource.OfType<NachrichtViewModel>().Single(x => x.MatchesMessageKey(key));

            if (_anhangWhitelistAggregate.DoesAbsenderExist(AbsenderTyp.Domain, nachrichtViewModel.Creator))
            {
                // If it already exists, do nothing
                return;
            }

            _anhangWhitelistAggregate.AddNewAbsender(AbsenderTyp.Domain, nachrichtViewModel.Creator);
            _anhangWhitelistService.SaveVertrauenswuerdigeAbsender(_userAccountService.CurrentUser.BenutzerKey, _anhangWhitelistAggregate);

            nachrichtViewModel.EmbeddedImagesOptionsVisibility = Visibility.Collapsed;
            nachrichtViewModel.AllowAllImages = true;
        }

        /// <summary>
        /// Passes the sub-controller's event args on unchanged, with this controller as the sender.
        /// </summary>
        private void OnTicketKundeLieferantChanged(object sender, TicketAnsprechpartnerChangedEventArgs e)
        {
            TicketKundeLieferantChanged?.Invoke(this, e);
        }
    }
}
