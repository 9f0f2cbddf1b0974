/*
 * Builds and maintains the detail pane for a ticket selection. SetCurrentlySelectedTickets copies
 * the selection in, and the observable data source calls GetTicketItems to turn the single
 * selected ticket's messages and notes into item view models, newest first, with at most one
 * expanded. Mailbox channel lists loaded at initialization supply the sender names and addresses.
 * A message-bus subscription patches item content when message keys are updated. Open sends
 * clicked links either to the Vorgang dispatcher or to Process.Start.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraRichEdit.API.Native;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Account;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Agent;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.MessageBusEvents;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.OutboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.Commands;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.TicketDetails.TicketInformationsView;
using CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.TicketDetails
{

    public class TicketDetailsController : WawiContentControllerBase<TicketDetailsViewModel>, ICanOpenVorgangController
    {
        /// <summary>
        /// Owned copy of the current selection; GetTicketItems and RefreshUi act only when it holds
        /// exactly one ticket.
        /// </summary>
        private readonly List<Core.Domain.Ticket.Ticket> _currentlySelectedTickets
            = new List<Core.Domain.Ticket.Ticket>();

        private readonly ObservableDataSource<TicketItemViewModel> _ticketItemsDatasource;
        private readonly ITicketService _ticketService;
        /// <summary>
        /// Tokens returned by the message hub's Subscribe calls.
        /// </summary>
        private readonly List<Guid> _messageBusEvents = new List<Guid>();
        private readonly IMessageHub _publisher;
        private readonly IOutboundCommunicationService _outputChannelService;
        private readonly IInboundCommunicationService _inputChannelService;
        private readonly TicketInformationsViewController _ticketInformationsController;
        /// <summary>
        /// Sending and receiving channel lists, filled by ForceRefreshPostfaecher and looked up by
        /// key when item sender names are built; both are null until that first call.
        /// </summary>
        private List<EmailAusgangskanalModel> _ausgangskanaele;
        private ICollection<EmailEingangskanalModel> _eingangskanaele;
        private readonly IVorgangsDispatcher _vorgangsDispatcher;

        public TicketDetailsController(
            ITicketService ticketService,
            IDialogWindowService dialogWindowService,
            IUserAccountService userAccountService,
            IMessageHub publisher,
            IAgentService agentService,
            IOutboundCommunicationService outputChannelService,
            IInboundCommunicationService inputChannelService,
            AppendNoteCommand appendNoteCommand,
            AppendMessageCommand appendMessageCommand,
            ICustomerService customerService,
            IVorgangsDispatcher vorgangsDispatcher)
        {
            _ticketService = ticketService;
            _publisher = publisher;
            _outputChannelService = outputChannelService;
            _inputChannelService = inputChannelService;
            _vorgangsDispatcher = vorgangsDispatcher;
            // GetTicketItems is passed as the source of the data source's items.
            _ticketItemsDatasource = new ObservableDataSource<TicketItemViewModel>(GetTicketItems);

            // The information sub-controller shares this controller's hub and services, and its
            // view model is embedded in this one's.
            _ticketInformationsController = new TicketInformationsViewController(dialogWindowService,
                                                                                 userAccountService,
                                                                                 publisher,
                                                                                 ticketService, agentService,customerService);

            this.ViewModel = new TicketDetailsViewModel(_ticketItemsDatasource, _ticketInformationsController.ViewModel, appendNoteCommand, appendMessageCommand);
            // Subscribes OnVorgaengeErkannt to VorgaengeErkanntMessage and keeps the returned
            // token.
            _messageBusEvents.Add(_publisher.Subscribe<VorgaengeErkanntMessage>(OnVorgaengeErkannt));
        }

        /// <summary>
        /// Reloads both channel lists synchronously, so sender lookups made afterwards see the
        /// current mailboxes.
        /// </summary>
        public void ForceRefreshPostfaecher()
        {
            _ausgangskanaele = _outputChannelService.GetAllSendChannels();
            _eingangskanaele = _inputChannelService.GetAllReceiveChannels();
        }

        protected override Task OnInitializeAsync()
        {
            // The three tasks run concurrently while the channel lists load synchronously on the
            // calling thread; the returned task completes when all three finish and faults if any
            // of them faults.
            Task refreshItems = _ticketItemsDatasource.RefreshDataAsync();
            Task initializeInformations = _ticketInformationsController.InitializeAsync();
            Task initializeBase = base.OnInitializeAsync();
            ForceRefreshPostfaecher();
            return Task.WhenAll(refreshItems, initializeInformations, initializeBase);
        }

        private void OnVorgaengeErkannt(VorgaengeErkanntMessage obj)
        {
            // Each updated entry is a key plus new content. For every selected ticket that owns a
            // message with that key, the first non-note item matching the key gets the new
            // content, so notes are never overwritten and unknown keys change nothing.
            foreach (var vorgaenge in obj.UpdatedMessages)
            {
                foreach(Core.Domain.Ticket.Ticket ticket in _currentlySelectedTickets)
                {
                    IReadOnlyCollection<Core.Domain.Ticket.Message> messages = ticket.Messages;

                    if (messages.Select(x => x.Key).ToList().Contains(vorgaenge.Key))
                    {
                        var matchingItem = _ticketItemsDatasource.FirstOrDefault(x => !x.IsNote && x.MatchesMessageKey(vorgaenge.Key));
                        if (matchingItem != null)
                            matchingItem.Content = vorgaenge.Value;
                    }
                }
            }
        }

        private static UploadedFileViewModel MapToAttachmentViewModel(Attachment arg)
        {
            return new UploadedFileViewModel(arg);
        }

        private IEnumerable<TicketItemViewModel> GetTicketItems()
        {
            // This local shadows the field but refers to the same list.
            List<Core.Domain.Ticket.Ticket> _currentlySelectedTickets = this._currentlySelectedTickets;
            // Zero or several selected tickets give an empty list, so a multi-selection shows no
            // items.
            if (_currentlySelectedTickets.Count != 1)
                return new List<TicketItemViewModel>();

            Core.Domain.Ticket.Ticket ticket = _currentlySelectedTickets[0];
            IReadOnlyCollection<Core.Domain.Ticket.Message> messages = ticket.Messages;
            IReadOnlyCollection<Note> notes = ticket.Notes;

            // Creation dates of messages and notes together, used to tell whether any item is
            // newer than the one being built.
            List<DateTime> messageCreationDates = messages.Select(x => x.CreationDate)
                                                          .Concat(notes.Select(x => x.CreationDate))
                                                          .ToList();
            // Becomes true after the first expanded item; from then on every later item is
            // collapsed.
            bool any = false;
            var itemItems = new List<TicketItemViewModel>();
            foreach (var message in messages)
            {
                // An item stays expanded only if nothing is newer and no earlier item was
                // expanded. Example: messages at 9:00 and 11:00 and a note at 10:00 expand only
                // the 11:00 message; if a message and a note both carry 11:00, the message wins
                // because messages are handled first.
                bool isCollapsed = any || messageCreationDates.Any(x => x > message.CreationDate);
                // Each item gets its own read-only attachment controller holding that item's
                // attachments.
                var viewmodel = new ReadonlyFileUploadControlController(_ticketService);
                viewmodel.ViewModel.AttachedFiles = new ObservableCollection<UploadedFileViewModel>(message.Attachments.Select(MapToAttachmentViewModel));
                string Name;
                string Email;
                TicketItemViewModel ticketItemViewModel;
                // For AmWawiSystem messages, a phone channel shows the creator's name with an
                // empty email. Other channels show the response address, with the email taken from
                // the receiving channel whose key matches; the email is null when no channel
                // matches.
                if (message.Direction == MessageDirection.AmWawiSystem)
                {
                    if (message.ResponseChannel.Type == OutputChannelType.Phone)
                    {
                        Name = message.TicketCreatorModel.Name;
                        Email = string.Empty;
                    }
                    else
                    {
                        Name = message.ResponseChannel.ResponseAddress;
                        Email = _eingangskanaele.FirstOrDefault(x => x.Key == message.EmailEingangskanalKey)?.EmailAddress;
                    }
                } else
                {
                    // Other messages show the sending channel address followed by the creator's
                    // name in parentheses, as "<channel address> (<creator>)"; with no matching
                    // channel the address part is empty, giving " (<creator>)".
                    var from = _ausgangskanaele.FirstOrDefault(x => x.Key == message.EmailAusgangskanalKey)?.EmailAddress;
                    var mailOwner = message.TicketCreatorModel.Name;
                    Name = from + " (" + mailOwner + ")";
                    Email = message.ResponseChannel.ResponseAddress;

                }

                // The link command receives this controller, so links clicked in message content
                // reach Open.
                ticketItemViewModel = new TicketItemViewModel(message, Name, Email, viewmodel.ViewModel, new TicketMessageHyperlinkClickedCommand(this))
                {
                     IsCollapsed = isCollapsed 
                };
                if (!isCollapsed)
                    any = true;
                itemItems.Add(ticketItemViewModel);
            }
            // Notes follow the same expansion rule, after all messages, so they can only be
            // expanded if no message was.
            foreach(var note in notes)
            {
                bool isCollapsed = any || messageCreationDates.Any(x => x > note.CreationDate);
                var viewmodel = new ReadonlyFileUploadControlController(_ticketService);
                viewmodel.ViewModel.AttachedFiles = new ObservableCollection<UploadedFileViewModel>(note.Attachments.Select(MapToAttachmentViewModel));
                TicketItemViewModel ticketItemViewModel = new TicketItemViewModel(note, viewmodel.ViewModel)
                {
                    IsCollapsed = isCollapsed 
                };
                if (!isCollapsed)
                    any = true;
                itemItems.Add(ticketItemViewModel);
            }
            // Sorting happens after the expansion flags are set, so the order in which items were
            // built, not the display order, decides which item is expanded.
            return itemItems.OrderByDescending(x => x.CreationDate);
        }

        internal void ReloadTicketItems()
        {
            // Rebuilds the items synchronously through GetTicketItems; call it after the selection
            // changes.
            _ticketItemsDatasource.RefreshData();
        }

        internal void SetCustomer(CustomerModel customerModel)
        {
            _ticketInformationsController.SetCustomer(customerModel);
        }
        internal void RefreshUi()
        {
            // Single throws unless exactly one ticket is selected, so call this only for a single
            // selection.
            ViewModel.HeaderText =
                string.Format(CYLATRO_Wawi_Organizer_Ticket.Ticketdetails_Header,
                              _currentlySelectedTickets.Single().UniqueId);

            _ticketInformationsController.RefreshUi();
        }

        internal void SetCurrentlySelectedTickets(List<Core.Domain.Ticket.Ticket> tickets)
        {
            // Replaces the owned selection and passes it on to the information controller. Items
            // and header are not rebuilt here, so ReloadTicketItems and RefreshUi have to follow.
            _currentlySelectedTickets.Clear();
            _currentlySelectedTickets.AddRange(tickets);
            _ticketInformationsController.SetCurrentlySelectedTickets(tickets);
        }

        public void Open(Hyperlink parameterHyperlink)
        {
            // Ticket-system links open the Vorgang they reference through the dispatcher.
            if (MailContentParser.IsTicketsystemHyperlink(parameterHyperlink.NavigateUri))
            {
                VorgangsDefintion vorgangsDefintion = MailContentParser.GetVorgangsDefinitionFromLink(parameterHyperlink.NavigateUri);
                _vorgangsDispatcher.OpenVorgang(vorgangsDefintion);
            }
            else if (Uri.TryCreate(parameterHyperlink.NavigateUri, UriKind.Absolute, out Uri uri)
                     && (uri.Scheme == Uri.UriSchemeHttp
                         || uri.Scheme == Uri.UriSchemeHttps
                         || uri.Scheme == Uri.UriSchemeMailto))
            {
                // Only absolute http, https or mailto URIs reach Process.Start, and any other link
                // is ignored. The using block disposes the returned Process handle at once without
                // waiting for it.
                using (Process.Start(uri.AbsoluteUri)) { }
            }
        }
    }
}
