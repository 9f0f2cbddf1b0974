/*
 * Drives the detail pane for one selected ticket: it holds the selected ticket model, builds one
 * view-model item per message, note or phone call, and loads an item's content only when that item
 * is first expanded. A merged, throttled Rx subscription on every item's PropertyChanged,
 * delivered on the WPF dispatcher, keeps the list an accordion: expanding one item collapses the
 * rest and sets the visible message. SetSelectedTicket must run before ReloadTicketItems, which
 * reads the stored ticket. Hyperlinks in message bodies go either to the Vorgang dispatcher or,
 * after the user confirms, to an external process. The embedded-image and trusted-sender actions
 * save a setting first, then unlock images on the matching message item.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.CoreConnector.Contracts.Servicedesk;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Events;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.RecentMetadata;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.ShowEmbeddedImages;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.TicketInformations;
using MessageBoxButton = CYLATRO.Wawi.Contracts.Windows.MessageBox.MessageBoxButton;
using DialogResult = CYLATRO.Wawi.Contracts.Windows.Dialog.DialogResult;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails
{
    /// <summary>
    /// Child controllers for ticket information and recent metadata are registered in the
    /// constructor, and their Kunde/Lieferant change event is re-raised from this controller. All
    /// message, note and phone-call content goes through a cache that this controller owns and
    /// disposes.
    /// </summary>
    public sealed class TicketDetailsController : WawiContentControllerBase<TicketDetailsViewModel>, ICanOpenVorgangController, IShowEmbeddedImagesController
    {
        /// <summary>
        /// The ticket last passed to SetSelectedTicket, or null after SetCurrentSelectedTicketNull.
        /// The Add*ToModel methods dereference it, so a ticket must be selected before they are
        /// called.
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
        /// Raised for a NachrichtViewModel whose AllowAllImages property changed, once the
        /// throttled property-change subscription passes that change to
        /// HandleTicketItemPropertyChanged.
        /// </summary>
        internal event EventHandler<NachrichtViewModel> AllowAllImagesChanged;
        /// <summary>
        /// The single subscription over all current ticket items. ResumeCollapseNotifications
        /// replaces it, and Suspend, Dispose and every Resume dispose the previous one, so at most
        /// one subscription is live.
        /// </summary>
        private IDisposable _ticketItemsObservables;
        private readonly TicketCache _ticketCache = new TicketCache();
        private readonly IAnhangWhitelistAggregate _anhangWhitelistAggregate;
        private readonly IAnhangWhitelistService _anhangWhitelistService;
        private readonly IServicedeskCoreConnector _servicedeskCoreConnectorService;

        internal TicketDetailsController(IUserAccountService userAccountService, TicketDetailsCommands commands,
            IVorgangsDispatcher vorgangsDispatcher, TicketService ticketService,
            IFilesystemAccessService filesystemAccessService, IMessageWindowService messageWindowService,
            AttachmentViewModelFactory attachmentsViewModelFactory, RecentMetadataController recentMetadataController, IAnhangWhitelistAggregate anhangWhitelistAggregate,
            IAnhangWhitelistService anhangWhitelistService, TicketInformationsViewController ticketInformationsController,
            IServicedeskCoreConnector servicedeskCoreConnectorService)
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
            _servicedeskCoreConnectorService = servicedeskCoreConnectorService;

            _ticketInformationsController = ticketInformationsController;
            // The child handler is attached before the view model is built. This controller only
            // forwards the event (see OnTicketKundeLieferantChanged).
            _ticketInformationsController.TicketKundeLieferantChanged += OnTicketKundeLieferantChanged;

            ViewModel = new TicketDetailsViewModel(_ticketInformationsController.ViewModel, commands, recentMetadataController.ViewModel);
            AddChildControllers(_ticketInformationsController, recentMetadataController);
        }

        internal event EventHandler<TicketAnsprechpartnerChangedEventArgs> TicketKundeLieferantChanged;

        private void OnTicketKundeLieferantChanged(object sender, TicketAnsprechpartnerChangedEventArgs e)
        {
            TicketKundeLieferantChanged?.Invoke(this, e);
        }

        protected override async Task OnInitializeAsync()
        {
            // The information child is initialized before the base initialization.
            // ConfigureAwait(true) keeps both continuations on the captured UI context.
            await _ticketInformationsController.InitializeAsync().ConfigureAwait(true);
            await base.OnInitializeAsync().ConfigureAwait(true);
        }

        private IEnumerable<TicketItemViewModel> CreateTicketItems()
        {
            var ticketData = _currentSelectedTicket;
            // The factory gets this controller as a parameter along with the shared services, and
            // returns items ordered by creation date.
            var ticketItems = TicketItemViewModelFactory.CreateViewModelsOrderedByCreation(ticketData, this, _userAccountService,
                                                                                           _ticketService,
                                                                                           _filesystemAccessService,
                                                                                           ControllerBuilder, _attachmentsViewModelFactory, _messageWindowService, _servicedeskCoreConnectorService);
            // A ticket with no items is treated as broken data. The exception text carries the
            // ticket identifier, formatted with the invariant culture so it reads the same under
            // any UI culture.
            if (ticketItems.IsEmpty())
                throw new InvalidOperationException("Das Ticket mit kTicket=" + ticketData.Key.Identifier.ToString(
                                                        CultureInfo.InvariantCulture) +
                                                    " hat offenbar keinerlei Nachrichten. Das darf nicht sein.");
            return ticketItems;
        }

        internal void ReloadTicketItems()
        {
            // Does nothing after SetCurrentSelectedTicketNull or before the first selection.
            if (_currentSelectedTicket == null)
                return;
            // The old subscription is disposed before the collection is swapped, so events from
            // the discarded items are not observed. Resume then subscribes to the new items.
            SuspendCollapseNotifications();
            ViewModel.TicketItemsDatasource = new ObservableCollection<TicketItemViewModel>(CreateTicketItems());
            ResumeCollapseNotifications();

            // Resume runs before Expand, so an IsCollapsed change raised by Expand reaches the new
            // subscription. That change makes the handler load the newest item's content and
            // collapse all the others.
            ViewModel.TicketItemsDatasource.MaxBy(x => x.CreationDate).Expand();
        }

        private void ResumeCollapseNotifications()
        {
            // A snapshot of the current items: items added to the collection later are not
            // observed until the next Resume.
            var ticketItems = ViewModel.TicketItemsDatasource.ToList();
            // Disposes any live subscription first, so calling Resume twice never leaves two
            // subscriptions firing the handler.
            SuspendCollapseNotifications();
            var synchronizationContext = new DispatcherSynchronizationContext(Application.Current.Dispatcher);
            // Merge combines every item's PropertyChanged into one stream. Throttle(50 ms)
            // forwards only the last event after 50 ms of quiet, so in a burst across items only
            // the final change is handled. ObserveOn runs the handler on the application's
            // dispatcher thread.
            _ticketItemsObservables = ticketItems.Select(o => Observable.FromEventPattern<PropertyChangedEventHandler, PropertyChangedEventArgs>
                (handler => o.PropertyChanged += handler, handler => o.PropertyChanged -= handler)).Merge().Throttle(TimeSpan.FromMilliseconds(50)).ObserveOn(synchronizationContext).Subscribe(args => HandleTicketItemPropertyChanged(args.Sender, args.EventArgs));
        }

        private void SuspendCollapseNotifications()
        {
            _ticketItemsObservables?.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // The datasource is cleared before the subscription is disposed, and the child
            // controller and cache are disposed after it.
            ViewModel.TicketItemsDatasource = null;
            _ticketItemsObservables?.Dispose();
            _ticketInformationsController.Dispose();
            _ticketCache.Dispose();
        }

        private void HandleTicketItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A sender that is not a TicketItemViewModel is ignored.
            if (!(sender is TicketItemViewModel ticketItem)) return;
            switch (e.PropertyName)
            {
                case nameof(TicketItemViewModel.IsCollapsed):
                    // Content loads only on the first expansion, while MessageDisplayViewModel is
                    // still uninitialized; a later expand reuses the loaded content. A subtype
                    // other than the three listed stays unloaded.
                    if (!ticketItem.IsCollapsed && !ticketItem.MessageDisplayViewModel.IsInitialized)
                    {
                        switch (ticketItem)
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
                    // This enforces the accordion rule: expanding an item collapses every other
                    // item. Collapsing an item leaves the others unchanged.
                    if (!ticketItem.IsCollapsed)
                        CloseAllItemsExcept(ticketItem);
                    // Set on both expand and collapse. After a collapse the collapsed item's
                    // display remains the current one.
                    ViewModel.CurrentVisibleMessage = ticketItem.MessageDisplayViewModel;
                    break;
                case nameof(NachrichtViewModel.AllowAllImages):
                    // The cast assumes only NachrichtViewModel raises AllowAllImages. The change
                    // is re-raised through AllowAllImagesChanged.
                    RaiseAllowAllImagesChanged((NachrichtViewModel) ticketItem);
                    break;
            }
        }

        private void LoadNachrichtData(NachrichtViewModel nachrichtViewModel)
        {
            // Goes through GetMessageData, so this uses the same cache entry and whitelist context
            // as any external caller of that method.
            var nachrichtMitInhalt = GetMessageData(nachrichtViewModel.TicketdetailsNachricht);
            nachrichtViewModel.InitializeWith(nachrichtMitInhalt);
        }

        private void LoadTelefonatData(TelefonatViewModel telefonatViewModel)
        {
            // The lambda defers TicketService.LoadTelefonatData until the cache invokes it for
            // this TelefonatKey.
            var telefonat = _ticketCache.GetOrLoadTelefonatData(telefonatViewModel.TelefonatKey,
                                                                () => TicketService.LoadTelefonatData(telefonatViewModel.TicketdetailsTelefonat));
            telefonatViewModel.InitializeWith(telefonat);
        }

        private void LoadNotizData(NotizViewModel notizViewModel)
        {
            // Same pattern as for phone calls, keyed by NotizKey.
            var notizMitInhalt = _ticketCache.GetOrLoadNotizData(notizViewModel.NotizKey, () => TicketService.LoadNotizData(notizViewModel.TicketdetailsNotiz));
            notizViewModel.InitializeWith(notizMitInhalt);
        }

        private void CloseAllItemsExcept(TicketItemViewModel changedItem)
        {
            // The subscription is paused while the others are collapsed, so their IsCollapsed
            // changes do not re-enter the handler and trigger more collapsing. ToList copies the
            // sequence before the items are mutated.
            SuspendCollapseNotifications();
            foreach (var item in ViewModel.TicketItemsDatasource.Where(item => item != changedItem).ToList())
                item.Collapse();
            // Resume re-subscribes to the same snapshot of items.
            ResumeCollapseNotifications();
        }

        internal void SetCustomer(IKontaktModel customerModel)
        {
            _ticketInformationsController.SetCustomer(customerModel);
        }

        internal void SetSelectedTicket(TicketdetailsModel ticket)
        {
            // The field is stored before the child is updated, because ReloadTicketItems and the
            // Add* methods read it later. Item view models are not rebuilt here; that takes a
            // separate ReloadTicketItems call.
            _currentSelectedTicket = ticket;
            _ticketInformationsController.SetCurrentSelectedTicket(TicketInformationsModelFactory.CreateFrom(ticket));

            ViewModel.HeaderText = string.Format(CultureInfo.CurrentCulture, Resources.Ticketdetails_Header, _currentSelectedTicket.UniqueId);

            _ticketInformationsController.RefreshViewModelData();

            // Recent customer metadata is initialized only for a ticket with a customer. With no
            // customer the panel is hidden, and its earlier data is not reset.
            if(ticket.Kunde != null)
                _recentMetadataController.InitializeData(ticket.Kunde.KundeKey, ticket.TicketRecentCustomerData);

            ViewModel.RecentMetadataVisibility = ticket.Kunde == null ? Visibility.Collapsed : Visibility.Visible;
        }

        internal void SetCurrentSelectedTicketNull()
        {
            // After this, ReloadTicketItems returns early. Add*ToModel would dereference null.
            _currentSelectedTicket = null;
            _ticketInformationsController.SetCurrentSelectedTicketNull();
        }

        internal TicketdetailsNachrichtMitInhalt GetMessageData(TicketdetailsNachricht message)
        {
            // The loader delegate passes the current user's key and the whitelist aggregate, which
            // TicketService.LoadMessageData uses to load the message with its content.
            return _ticketCache.GetOrLoadMessageData(message.Key,
                                                                () => TicketService.LoadMessageData(message, _userAccountService.CurrentUser.BenutzerKey,_anhangWhitelistAggregate));
        }

        internal void AddMessageToModel(TicketdetailsNachricht message)
        {
            // Only the model changes. The visible list shows the new item after the next
            // ReloadTicketItems.
            _currentSelectedTicket.AddNachricht(message);
        }

        internal void AddTelefonatToModel(Telefonat telefonat)
        {
            // The domain phone call is copied into the UI model, with creator key and name,
            // creation date, direction, number, attachment flag and key.
            var telefonatModel =
                new TicketdetailsTelefonat(new ErstellerDataForUi(telefonat.User.Key, telefonat.User.Name), telefonat.CreationDate, telefonat.Direction, telefonat.Telefonnummer, telefonat.HasAttachments(), telefonat.Key);
            _currentSelectedTicket.AddTelefonat(telefonatModel);
        }

        internal void AddNotizToModel(Note notiz)
        {
            // Same as above for a note: creator, date, attachment flag and key.
            var notizModel = new TicketdetailsNotiz(new ErstellerDataForUi(notiz.Ersteller.Key, notiz.Ersteller.Name),
                                                    notiz.CreationDate, notiz.HasAttachments(), notiz.Key);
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

        public void Open(Hyperlink parameterHyperlink)
        {
            // A ticket-system link is turned into a Vorgang definition and opened inside the
            // application; no confirmation is shown.
            if (MailContentParser.IsTicketsystemHyperlink(parameterHyperlink.NavigateUri))
            {
                var mailLink = MailContentParser.GetVorgangsDefinitionFromLink(parameterHyperlink.NavigateUri);
                _vorgangsDispatcher.OpenVorgang(mailLink);
            }
            else
            {
                // Anything except an absolute http, https or mailto URI is silently ignored.
                if (!IsWebOrMailLink(parameterHyperlink.NavigateUri))
                    return;
                var result = _messageWindowService.ShowMessage(
                    string.Format(CultureInfo.CurrentCulture,
                                  Resources.Ticketdetails_Nachrichtinhalt_KlickAufLink_Messagebox_Text,
                                  parameterHyperlink.NavigateUri),
                    Resources.Ticketdetails_Nachrichtinhalt_KlickAufLink_Messagebox_Titel,
                    MessageBoxButton.OKCancel,
                    MessageBoxIcon.Asterisk, false);
                // The URI is launched only after the user chooses OK. The using block just
                // disposes the returned Process handle at once, without waiting for the process.
                if (result == DialogResult.OK)
                    using (Process process = Process.Start(parameterHyperlink.NavigateUri))
                    {
                    }
            }
        }

        private static bool IsWebOrMailLink(string link)
        {
            // TryCreate with UriKind.Absolute rejects relative text: a bare host name with no
            // scheme fails here, and so returns false.
            return Uri.TryCreate(link, UriKind.Absolute, out var uri)
                   && (uri.Scheme == Uri.UriSchemeHttp
                       || uri.Scheme == Uri.UriSchemeHttps
                       || uri.Scheme == Uri.UriSchemeMailto);
        }

        public void ShowEmbeddedImagesFor(CYLATRO.Data.Contracts.Keys.Ticketsystem.TicketItemKey key)
        {
            // The setting is saved for the current user before the view model changes. Single
            // throws unless exactly one message item matches the key.
            _ticketService.EnableEmbeddedImagesFor(key, _userAccountService.CurrentUser.BenutzerKey);
            var message = ViewModel.TicketItemsDatasource.OfType<NachrichtViewModel>()
                                   .Single(x => x.MatchesMessageKey(key));
            message.EmbeddedImagesOptionsVisibility = Visibility.Collapsed;
            // Setting AllowAllImages raises a property change. The subscription may route it
            // through HandleTicketItemPropertyChanged to AllowAllImagesChanged.
            message.AllowAllImages = true;
        }

        public void AddAdressToTrustedList(CYLATRO.Data.Contracts.Keys.Ticketsystem.TicketItemKey key)
        {
            var message = ViewModel.TicketItemsDatasource.OfType<NachrichtViewModel>()
                             .Single(x => x.MatchesMessageKey(key));

            // A sender already in the email whitelist returns early. In that case nothing is saved
            // and the message's image options stay visible.
            if (_anhangWhitelistAggregate.DoesAbsenderExist(AbsenderTyp.Email, message.Creator))
                return;

            _anhangWhitelistAggregate.AddNewAbsender(AbsenderTyp.Email, message.Creator);
            // The whole aggregate is saved under the current user's key, not just the new entry.
            _anhangWhitelistService.SaveVertrauenswuerdigeAbsender(_userAccountService.CurrentUser.BenutzerKey, _anhangWhitelistAggregate);

            message.EmbeddedImagesOptionsVisibility = Visibility.Collapsed;
            message.AllowAllImages = true;
        }

        public void AddDomainToTrustedList(CYLATRO.Data.Contracts.Keys.Ticketsystem.TicketItemKey key)
        {
            var message = ViewModel.TicketItemsDatasource.OfType<NachrichtViewModel>()
                             .Single(x => x.MatchesMessageKey(key));

            // Same flow as AddAdressToTrustedList, but with AbsenderTyp.Domain and the same
            // message.Creator value. How a domain is derived from it is left to the aggregate.
            if (_anhangWhitelistAggregate.DoesAbsenderExist(AbsenderTyp.Domain, message.Creator))
                return;

            _anhangWhitelistAggregate.AddNewAbsender(AbsenderTyp.Domain, message.Creator);
            _anhangWhitelistService.SaveVertrauenswuerdigeAbsender(_userAccountService.CurrentUser.BenutzerKey, _anhangWhitelistAggregate);

            message.EmbeddedImagesOptionsVisibility = Visibility.Collapsed;
            message.AllowAllImages = true;
        }
    }
}
