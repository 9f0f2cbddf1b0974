/*
 * Runs the detail view for one selected ticket. SetSelectedTicket clears the per-ticket content
 * cache, stores the ticket model and feeds the information sub-controller and the recent-metadata
 * panel. ReloadTicketItems builds the item view models from that model and expands the newest one.
 * Property changes from all items are merged into one throttled stream and handled on the UI
 * dispatcher: expanding an item loads its message, note or call content through the cache and
 * collapses every other item. Hyperlink clicks, enabling embedded images and adding a sender or
 * domain to the trusted list are also handled here.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Contracts.Editors;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.User;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.Commands;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.RecentMetadata;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.ShowEmbeddedImages;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.TicketInformationsView;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Notification;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Wawi.UserManagement.Contracts.Applications;
using CYLATRO.Wawi.UserManagement.Contracts.Permissions;
using MessageBoxButton = CYLATRO.Wawi.Contracts.Windows.MessageBox.MessageBoxButton;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails
{
    public class TicketDetailsController : WawiContentControllerBase<TicketDetailsViewModel>, ICanOpenVorgangController,
        IShowEmbeddedImagesController
    {
        /// <summary>
        /// Null until SetSelectedTicket runs and again after SetCurrentSelectedTicketNull; only
        /// ReloadTicketItems checks for null, the other members dereference it directly.
        /// </summary>
        private TicketdetailsModel _currentSelectedTicket;
        private readonly TicketInformationsViewController _ticketInformationsController;
        private readonly IVorgangsDispatcher _vorgangsDispatcher;
        private readonly IUserAccountService _userAccountService;
        private readonly TicketService _ticketService;
        private readonly IFilesystemAccessService _filesystemAccessService;
        private readonly IMessageWindowService _messageWindowService;
        private readonly AttachmentViewModelFactory _attachmentsViewModelFactory;
        private readonly RecentMetadataController _recentMetadataController;
        /// <summary>
        /// Single live subscription to the merged item property-change stream; it is disposed
        /// before every new subscription, so handlers are never doubled.
        /// </summary>
        private IDisposable _ticketItemsObservables;

        private readonly IAnhangWhitelistAggregate _anhangWhitelistAggregate;
        private readonly IAnhangWhitelistService _anhangWhitelistService;

        internal event EventHandler<NachrichtViewModel> AllowAllImagesChanged;
        internal event EventHandler<TicketAnsprechpartnerChangedEventArgs> TicketKundeLieferantChanged;

        /// <summary>
        /// Re-raises the information sub-controller's event with this controller as sender.
        /// </summary>
        private void OnTicketKundeLieferantChanged(object sender, TicketAnsprechpartnerChangedEventArgs e)
        {
            TicketKundeLieferantChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Cache of loaded item content keyed by item key; SetSelectedTicket clears it so content
        /// from a previously selected ticket is never served.
        /// </summary>
        private readonly LoadedTicketDataBag LoadedTicketDataBag = new LoadedTicketDataBag();

        /// <summary>
        /// Captures Application.Current.Dispatcher at construction, so the controller must be
        /// created while a WPF application is running; it is used to bring throttled events back to
        /// the UI thread, since Rx Throttle emits on a timer thread by default.
        /// </summary>
        private readonly SynchronizationContext _uiSynchronizationContext =
            new DispatcherSynchronizationContext(Application.Current.Dispatcher);

        internal TicketDetailsController(IUserAccountService userAccountService,
            AppendNoteCommand appendNoteCommand,
            AppendMessageCommand appendMessageCommand,
            AppendTelefonatCommand appendTelefonatCommand,
            IVorgangsDispatcher vorgangsDispatcher,
            TicketService ticketService,
            IFilesystemAccessService filesystemAccessService,
            IMessageWindowService messageWindowService,
            AttachmentViewModelFactory attachmentsViewModelFactory,
            RecentMetadataController recentMetadataController, IAnhangWhitelistAggregate anhangWhitelistAggregate,
            IAnhangWhitelistService anhangWhitelistService,
            TicketInformationsViewController ticketInformationsController)
        {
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
            // The sub-controller keeps this handler for its lifetime; Dispose disposes the
            // sub-controller but does not unsubscribe.
            _ticketInformationsController.TicketKundeLieferantChanged += OnTicketKundeLieferantChanged;

            // The view model reuses the sub-controllers' view models, so both controllers drive
            // the same bound objects.
            ViewModel = new TicketDetailsViewModel(_ticketInformationsController.ViewModel, appendNoteCommand,
                appendMessageCommand, appendTelefonatCommand, recentMetadataController.ViewModel);
        }

        protected override async Task OnInitializeAsync()
        {
            // The sub-controller is initialized before the base initialization runs.
            await _ticketInformationsController.InitializeAsync();
            await base.OnInitializeAsync();
        }

        private IEnumerable<TicketItemViewModel> CreateTicketItems()
        {
            // Items come back ordered by creation; this controller is passed in as the hyperlink
            // and embedded-image handler.
            var ticketItems = TicketItemViewModelFactory.CreateViewModelsOrderedByCreation(_currentSelectedTicket, this,
                _userAccountService, _ticketService, _filesystemAccessService, ControllerBuilder,
                _attachmentsViewModelFactory, _messageWindowService);
            // Every ticket must have at least one item, so an empty result is an error that
            // reports the ticket's key identifier.
            if (ticketItems.IsEmpty())
                throw new InvalidOperationException(string.Format(
                    "Das Ticket mit kTicket={0} hat offenbar keinerlei Nachrichten. Das darf nicht sein.",
                    _currentSelectedTicket.Key.Identifier));
            return ticketItems;
        }

        internal void ReloadTicketItems()
        {
            if (_currentSelectedTicket == null)
                return;

            // Notifications are suspended before the collection is replaced, so the old items'
            // subscription cannot fire while items are swapped.
            SuspendCollapseNotifications();
            ViewModel.TicketItemsDatasource = new ObservableCollection<TicketItemViewModel>(CreateTicketItems());
            ResumeCollapseNotifications();
            // Expanding the newest item raises its IsCollapsed change; about 50 ms later the
            // handler loads that item's content and collapses the rest.
            ViewModel.TicketItemsDatasource.MaxBy(x => x.CreationDate).Expand();
        }

        private void ResumeCollapseNotifications()
        {
            // Snapshot of the current items: only items present now are observed, and items added
            // to the collection later stay unobserved until the next resume.
            var datasource = ViewModel.TicketItemsDatasource.ToList();
            SuspendCollapseNotifications();
            // Throttle passes on only the last event of a burst once 50 ms pass quietly. Example:
            // item A expands at 0 ms and item B changes at 20 ms, so only B's event is handled, at
            // about 70 ms.
            _ticketItemsObservables = datasource
                .Select(o => Observable.FromEventPattern<System.ComponentModel.PropertyChangedEventHandler,
                    System.ComponentModel.PropertyChangedEventArgs>(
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

        protected override void Dispose(bool disposing)
        {
            _ticketItemsObservables?.Dispose();
            _ticketInformationsController.Dispose();
        }

        /// <summary>
        /// Reacts only to IsCollapsed and AllowAllImages changes. An AllowAllImages change is cast
        /// to NachrichtViewModel, so only message items may raise it; any other item type would
        /// throw InvalidCastException.
        /// </summary>
        private void HandleTicketItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender is TicketItemViewModel changedItem && (e.PropertyName == nameof(TicketItemViewModel.IsCollapsed) ||
                                                              e.PropertyName == nameof(TicketItemViewModel
                                                                  .AllowAllImages)))
            {
                if (!(e.PropertyName == nameof(TicketItemViewModel.AllowAllImages)))
                {
                    // Content loads only on the first expansion; IsInitialized stops reloading
                    // when an item is expanded again.
                    if (!changedItem.IsCollapsed && !changedItem.MessageDisplayViewModel.IsInitialized)
                    {
                        if (changedItem is NachrichtViewModel nachrichtViewModel)
                            LoadMessageDataAndInitializeViewModel(nachrichtViewModel, _anhangWhitelistAggregate);
                        else if (changedItem is NotizViewModel notizViewModel)
                            LoadNotizData(notizViewModel);
                        else if (changedItem is TelefonatViewModel telefonatViewModel)
                            LoadTelefonatData(telefonatViewModel);
                    }

                    // Keeps the list an accordion, with at most one item expanded after the
                    // handler runs.
                    if (!changedItem.IsCollapsed)
                        CloseAllItemsExcept(changedItem);
                }
                else
                    RaiseAllowAllImagesChanged((NachrichtViewModel)changedItem);
            }
        }

        private void LoadTelefonatData(TelefonatViewModel telefonatViewModel)
        {
            // Single throws unless the key occurs exactly once among the ticket's calls.
            var telefonat =
                _currentSelectedTicket.Telefonate.Single(x => x.Key == telefonatViewModel.TelefonatKey);
            // The bag receives a loader lambda rather than loaded data, so the call to the
            // TicketService type happens inside the bag.
            var telefonatData = LoadedTicketDataBag.GetOrLoadTelefonatData(telefonatViewModel.TelefonatKey,
                () => TicketService.LoadTelefonatData(telefonat));
            telefonatViewModel.InitializeWith(telefonatData);
        }

        private void LoadNotizData(NotizViewModel notizViewModel)
        {
            // Single throws unless the key occurs exactly once among the ticket's notes.
            var notiz = _currentSelectedTicket.Notizen.Single(x => x.Key == notizViewModel.NotizKey);
            var notizData = LoadedTicketDataBag.GetOrLoadNotizData(notizViewModel.NotizKey,
                () => TicketService.LoadNotizData(notiz));
            notizViewModel.InitializeWith(notizData);
        }

        /// <summary>
        /// Returns cached or freshly loaded content. The current user and the whitelist are
        /// captured at load time, so the cached content reflects their state at first load.
        /// </summary>
        private TicketdetailsNachrichtMitInhalt LoadMessageData(NachrichtViewModel nachrichtViewModel,
            IAnhangWhitelistAggregate anhangWhitelistAggregate)
        {
            var message = _currentSelectedTicket.Nachrichten.Single(x => x.Key == nachrichtViewModel.MessageKey);
            var currentUser = _userAccountService.CurrentUser;

            return LoadedTicketDataBag.GetOrLoadMessageData(nachrichtViewModel.MessageKey,
                () => TicketService.LoadMessageData(message, currentUser, anhangWhitelistAggregate));
        }

        /// <summary>
        /// Finds the message view model by key (Single throws if none or several match) and loads
        /// its content into the cache, discarding the returned value; GetMessageData then reads the
        /// cache again.
        /// </summary>
        private void LoadMessageData(TicketItemKey nachrichtKey,
            IAnhangWhitelistAggregate anhangWhitelistAggregate)
        {
            var message = ViewModel.TicketItemsDatasource.OfType<NachrichtViewModel>()
                .Single(x => x.MatchesMessageKey(nachrichtKey));
            LoadMessageData(message, anhangWhitelistAggregate);
        }

        private void LoadMessageDataAndInitializeViewModel(NachrichtViewModel nachrichtViewModel,
            IAnhangWhitelistAggregate anhangWhitelistAggregate)
        {
            var nachrichtData = LoadMessageData(nachrichtViewModel, anhangWhitelistAggregate);

            nachrichtViewModel.InitializeWith(nachrichtData);
        }

        /// <summary>
        /// The collapses made here would feed back into the handler, so notifications stay
        /// suspended during the loop. Resuming afterwards re-subscribes to the current items.
        /// </summary>
        private void CloseAllItemsExcept(TicketItemViewModel changedItem)
        {
            SuspendCollapseNotifications();
            foreach (var otherItem in ViewModel.TicketItemsDatasource.Where(item => item != changedItem).ToList())
                otherItem.Collapse();

            ResumeCollapseNotifications();
        }

        internal void SetCustomer(CustomerModel customerModel)
        {
            _ticketInformationsController.SetCustomer(customerModel);
        }


        /// <summary>
        /// Ticket items are not rebuilt here; ReloadTicketItems does that from the stored model.
        /// Recent metadata is filled only when the ticket has a customer, and its panel is hidden
        /// otherwise.
        /// </summary>
        internal void SetSelectedTicket(TicketdetailsModel ticket)
        {
            LoadedTicketDataBag.Clear();
            _currentSelectedTicket = ticket;
            _ticketInformationsController.SetCurrentSelectedTicket(
                TicketInformationsModelFactory.CreateFrom(ticket));
            ViewModel.HeaderText = string.Format(Resources.Ticketdetails_Header, _currentSelectedTicket.UniqueId);
            _ticketInformationsController.RefreshViewModelData();
            if (ticket.Kunde != null)
                _recentMetadataController.InitializeData(ticket.Kunde.Key, ticket.TicketRecentCustomerData);
            ViewModel.RecentMetadataVisibility = ticket.Kunde == null ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// The cache and the displayed items are left as they are; only the stored model and the
        /// sub-controller's ticket are cleared.
        /// </summary>
        internal void SetCurrentSelectedTicketNull()
        {
            _currentSelectedTicket = null;
            _ticketInformationsController.SetCurrentSelectedTicketNull();
        }

        /// <summary>
        /// Reads the cache only and never loads anything.
        /// </summary>
        internal TicketdetailsNachrichtMitInhalt GetAlreadyLoadedMessageData(TicketItemKey messageKey)
        {
            return LoadedTicketDataBag.GetAlreadyLoadedMessageData(messageKey);
        }

        /// <summary>
        /// Tries the cache first and loads on a miss, which requires a matching message view model
        /// in the current items. It throws if the content is still missing after that.
        /// </summary>
        internal TicketdetailsNachrichtMitInhalt GetMessageData(TicketItemKey newestMessageKey)
        {
            var message = GetAlreadyLoadedMessageData(newestMessageKey);
            if (message == null)
            {
                LoadMessageData(newestMessageKey, _anhangWhitelistAggregate);
                message = GetAlreadyLoadedMessageData(newestMessageKey);
            }

            if (message == null)
                throw new InvalidOperationException("Es wurde kein Inhalt für die neueste Nachricht gefunden.");
            return message;
        }

        /// <summary>
        /// Only the model changes here; the displayed items reflect it once ReloadTicketItems
        /// rebuilds them.
        /// </summary>
        internal void AddMessageToModel(TicketdetailsNachricht message)
        {
            _currentSelectedTicket.AddNachricht(message);
        }

        internal void AddTelefonatToModel(Telefonat telefonat)
        {
            // Turns the domain call into the details model, taking the creator from the call's
            // user; HasAttachments is evaluated once, right now.
            var tickedeTelefonat = new TicketdetailsTelefonat(
                new ErstellerDataForUi(telefonat.User.Key, telefonat.User.Name),
                telefonat.CreationDate, telefonat.Direction, telefonat.Telefonnummer, telefonat.HasAttachments(),
                telefonat.Key);

            _currentSelectedTicket.AddTelefonat(tickedeTelefonat);
        }

        internal void AddNotizToModel(Note notiz)
        {
            // Turns the domain note into the details model, taking the creator from the note's
            // Ersteller.
            var ticketdetailsNote = new TicketdetailsNotiz(
                new ErstellerDataForUi(notiz.Ersteller.Key, notiz.Ersteller.Name),
                notiz.CreationDate,
                notiz.HasAttachments(), notiz.Key);

            _currentSelectedTicket.AddNotiz(ticketdetailsNote);
        }

        internal void UpdateBearbeiterOnSelectedTickets(AgentModel agentModel)
        {
            _ticketInformationsController.UpdateBearbeiterOnSelectedTickets(agentModel);
        }

        protected virtual void RaiseAllowAllImagesChanged(NachrichtViewModel e)
        {
            AllowAllImagesChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Ticket-system links are turned into a process definition and handed to the dispatcher.
        /// Any other link is opened only if it is http, https or mailto and the user confirms with
        /// OK; the using block disposes the Process handle returned by Process.Start.
        /// </summary>
        public void Open(Hyperlink parameterHyperlink)
        {
            if (MailContentParser.IsTicketsystemHyperlink(parameterHyperlink.NavigateUri))
            {
                var vorgangsDefinition =
                    MailContentParser.GetVorgangsDefinitionFromLink(parameterHyperlink.NavigateUri);
                _vorgangsDispatcher.OpenVorgang(vorgangsDefinition);
            }
            else
            {
                if (!IsWebOrMailLink(parameterHyperlink.NavigateUri))
                    return;

                var messageBoxResult = _messageWindowService.ShowMessage(
                    string.Format(Resources.Ticketdetails_Nachrichtinhalt_KlickAufLink_Messagebox_Text,
                        parameterHyperlink.NavigateUri),
                    Resources.Ticketdetails_Nachrichtinhalt_KlickAufLink_Messagebox_Titel,
                    MessageBoxButton.OkCancel,
                    MessageBoxIcon.Question);
                if (messageBoxResult == DialogResult.OK)
                    using (var p = System.Diagnostics.Process.Start(parameterHyperlink.NavigateUri))
                    {
                    }
            }
        }

        private static bool IsWebOrMailLink(string navigateUri)
        {
            // Relative or malformed URIs fail TryCreate and are rejected, and absolute URIs with
            // any other scheme, such as file, return false.
            if (!Uri.TryCreate(navigateUri, UriKind.Absolute, out var uri))
                return false;

            return uri.Scheme == Uri.UriSchemeHttp
                   || uri.Scheme == Uri.UriSchemeHttps
                   || uri.Scheme == Uri.UriSchemeMailto;
        }

        public void ShowEmbeddedImagesFor(TicketItemKey key)
        {
            // Stores the choice for the current user before updating the view model.
            _ticketService.EnableEmbeddedImagesFor(key, _userAccountService.CurrentUser.BenutzerKey);
            var nachrichtViewModel =
                ViewModel.TicketItemsDatasource.OfType<NachrichtViewModel>().Single(x => x.MatchesMessageKey(key));
            // Hides the image options and allows all images on the message; the handler above
            // reacts to AllowAllImages changes.
            nachrichtViewModel.EmbeddedImagesOptionsVisibility = Visibility.Collapsed;
            nachrichtViewModel.AllowAllImages = true;
        }

        public void AddAdressToTrustedList(TicketItemKey key)
        {
            // Single throws unless exactly one message item has this key.
            var nachrichtViewModel =
                ViewModel.TicketItemsDatasource.OfType<NachrichtViewModel>().Single(x => x.MatchesMessageKey(key));

            // If the sender address is already trusted, the method returns early, so nothing is
            // saved and the image options and AllowAllImages stay unchanged.
            if (_anhangWhitelistAggregate.DoesAbsenderExist(AbsenderTyp.EMAIL, nachrichtViewModel.Creator))
                return;
            _anhangWhitelistAggregate.AddNewAbsender(AbsenderTyp.EMAIL, nachrichtViewModel.Creator);

            // Saves the whole whitelist aggregate for the current user, not just the new entry.
            _anhangWhitelistService.SaveVertrauenswuerdigeAbsender(_userAccountService.CurrentUser.BenutzerKey,
                _anhangWhitelistAggregate);
            nachrichtViewModel.EmbeddedImagesOptionsVisibility = Visibility.Collapsed;
            nachrichtViewModel.AllowAllImages = true;
        }

        public void AddDomainToTrustedList(TicketItemKey key)
        {
            var nachrichtViewModel =
                ViewModel.TicketItemsDatasource.OfType<NachrichtViewModel>().Single(x => x.MatchesMessageKey(key));
            // Same rule as for addresses, using the DOMAIN type with the message creator passed
            // unchanged; an existing entry ends the method without changing the view model.
            if (_anhangWhitelistAggregate.DoesAbsenderExist(AbsenderTyp.DOMAIN, nachrichtViewModel.Creator))
                return;
            _anhangWhitelistAggregate.AddNewAbsender(AbsenderTyp.DOMAIN, nachrichtViewModel.Creator);

            _anhangWhitelistService.SaveVertrauenswuerdigeAbsender(_userAccountService.CurrentUser.BenutzerKey,
                _anhangWhitelistAggregate);
            nachrichtViewModel.EmbeddedImagesOptionsVisibility = Visibility.Collapsed;
            nachrichtViewModel.AllowAllImages = true;
        }
    }
}
