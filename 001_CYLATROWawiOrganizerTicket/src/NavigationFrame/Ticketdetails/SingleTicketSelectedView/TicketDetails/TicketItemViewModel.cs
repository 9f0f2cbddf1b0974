/*
 * Builds the view models for one ticket's history entries (messages, notes and phone calls) and
 * defines the base class they share. The static factory turns each entry of a TicketdetailsModel
 * into a NachrichtViewModel, NotizViewModel or TelefonatViewModel. Each one gets its own
 * attachments controller, created through the controller builder and initialized as it is built.
 * For messages, the factory also works out the sender label and splits the recipients and CC
 * addresses into a first entry and the rest. All items are then merged and sorted newest first.
 * The base class holds creation data, a content preview and a collapsed flag whose changes are
 * copied into the item's message display view model.
 */
using CYLATRO.Mvvm.Controller;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.ShowEmbeddedImages;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;
using CYLATRO.Wawi.UserManagement.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails
{
    /// <summary>
    /// Base for every history entry. It wraps one MessageDisplayViewModel, which must not be null,
    /// because the constructor already reads through it when it sets AllowAllImages.
    /// </summary>
    public abstract class TicketItemViewModel : WawiViewModelBase
    {
        /// <summary>
        /// Backing field for MessageDisplayViewModel; AllowAllImages and IsCollapsed read and write
        /// through this field directly rather than through the property.
        /// </summary>
        private MessageDisplayViewModel _messageDisplayViewModel;
        #region Fields

        private string _contentPreview;
        /// <summary>
        /// Entries start collapsed; the constructor does not push this state to the message display
        /// view model, only the IsCollapsed setter does.
        /// </summary>
        private bool _isCollapsed = true;

        #endregion Fields

        #region Constructors

        protected TicketItemViewModel(
            MessageDisplayViewModel messageDisplayViewModel,
            bool hatAnhaenge,
            AttachmentsControlViewModel attachmentsViewModel)
        {
            _messageDisplayViewModel = messageDisplayViewModel;
            HasAttachments = hatAnhaenge;
            AttachmentsViewModel = attachmentsViewModel;
            // Goes through the property setter, so the message display view model receives
            // ChangeDocumentData with its current HTML, its trust flag and images allowed.
            AllowAllImages = true;
        }

        #endregion Constructors

        #region Properties
        /// <summary>
        /// Runs when the item is expanded. It assigns only while the property reads null, and
        /// because the getter and setter share the backing field, it never replaces an existing
        /// value.
        /// </summary>
        internal void LoadMessage()
        {
            if (MessageDisplayViewModel is null)
            {
                MessageDisplayViewModel = _messageDisplayViewModel;
            }
        }

        public bool AllowAllImages
        {
            get
            {
                return _messageDisplayViewModel.AllowAllImages;
            }
            set
            {
                // Reapplies the current HTML and trusted-sender flag together with the new image
                // setting; the property change is raised only when ChangeDocumentData returns
                // true.
                if (_messageDisplayViewModel.ChangeDocumentData(
                     _messageDisplayViewModel.HtmlContent,
                     _messageDisplayViewModel.IsTrustedAbsender,
                     value))
                {
                    RaisePropertyChanged();
                }
            }
        }


        public MessageDisplayViewModel MessageDisplayViewModel
        {
            get => _messageDisplayViewModel;
            private set
            {
                SetField(ref _messageDisplayViewModel, value);
            }
        }

        public bool HasAttachments { get; }

        public AttachmentsControlViewModel AttachmentsViewModel { get; }

        /// <summary>
        /// Both date strings use the current culture's short formats. CreationDate is a plain
        /// auto-property, so setting it raises no change notification for these two values.
        /// </summary>
        public string CreationDateTime => CreationDate.ToShortTimeString();

        public string CreationDateDate => CreationDate.ToShortDateString();

        public string ContentPreview
        {
            get => _contentPreview;
            set => SetField(ref _contentPreview, value);
        }

        public string Creator { get; set; }

        public bool IsCollapsed
        {
            get => _isCollapsed;
            set
            {
                // Expanding loads the message before the flag changes, so the display view model
                // is in place when the view reacts to the change.
                if (value == false)
                { LoadMessage(); } // load if expanded

                SetField(ref _isCollapsed, value);
                // Written on every set, even when SetField saw no change; for example, IsCollapsed
                // = false sets LayoutGroupIsExpanded to true.
                _messageDisplayViewModel.LayoutGroupIsExpanded = !value; // for message content collapse
            }
        }
        #endregion Properties

        #region Methods

        public void Expand()
        {
            IsCollapsed = false;
        }

        public void Collapse()
        {
            IsCollapsed = true;
        }
        #endregion

        public DateTime CreationDate { get; set; }

        public string CreatorLabel { get; set; }
    }

    /// <summary>
    /// Static factory that turns the entries of a TicketdetailsModel into TicketItemViewModels; the
    /// entry type passed in decides which private Create overload is used.
    /// </summary>
    internal static class TicketItemViewModelFactory
    {
        private static NachrichtViewModel Create(
            TicketdetailsNachricht nachricht,
            bool gehoertZuBenutzererstelltemTicket,
            bool istInitialeNachrichtDesTickets,
            string absender,
            string ersterEmpfaenger,
            string ersterCc,
            List<string> weitereEmpfaenger,
            List<string> weitereCc,
            AttachmentsControlViewModel viewModel,
            ShowEmbeddedImagesViewModel showEmbeddedImagesViewModel,
            TicketMessageHyperlinkClickedCommand ticketMessageHyperlinkClickedCommand)
        {
            return new NachrichtViewModel(
                                         nachricht,
                                          gehoertZuBenutzererstelltemTicket,
                                          istInitialeNachrichtDesTickets,
                                          absender,
                                          ersterEmpfaenger,
                                          ersterCc,
                                          weitereEmpfaenger,
                                          weitereCc,
                                          viewModel,
                                          showEmbeddedImagesViewModel,
                                          ticketMessageHyperlinkClickedCommand);
        }

        private static NotizViewModel Create(
            TicketdetailsNotiz notiz,
            AttachmentsControlViewModel viewModel)
        {
            return new NotizViewModel(notiz, viewModel);
        }

        private static TelefonatViewModel Create(
            TicketdetailsTelefonat telefonat,
            AttachmentsControlViewModel viewModel)
        {
            return new TelefonatViewModel(telefonat, viewModel);
        }

        #region Methods

        /// <summary>
        /// Builds messages, notes and phone calls separately, then merges them. OrderByDescending
        /// puts the newest first, so an 11:00 note comes before a 10:00 message. Because the sort
        /// is stable, entries with equal dates keep messages before notes before calls. Empty
        /// collections simply add nothing.
        /// </summary>
        internal static IList<TicketItemViewModel> CreateViewModelsOrderedByCreation(
            TicketdetailsModel currentSelectedTicket,
            TicketDetailsController ticketdetailsController,
            IUserAccountService userAccountService,
            TicketService ticketService,
            IFilesystemAccessService filesystemAccessService,
            IControllerBuilder controllerBuilder,
            AttachmentViewModelFactory attachmentsViewModelFactory,
            IMessageWindowService messageWindowService)
        {
            // get View models for each element
            List<TicketItemViewModel> messages = GetMessageViewModels(userAccountService, ticketService, currentSelectedTicket, ticketdetailsController, filesystemAccessService, controllerBuilder, attachmentsViewModelFactory, messageWindowService);
            List<TicketItemViewModel> notes = GetNoteViewModels(userAccountService, ticketService, currentSelectedTicket.Notizen, filesystemAccessService, controllerBuilder, attachmentsViewModelFactory, messageWindowService);
            List<TicketItemViewModel> phones = GetTelefonatViewModels(userAccountService, ticketService, currentSelectedTicket.Telefonate, filesystemAccessService, controllerBuilder, attachmentsViewModelFactory, messageWindowService);

            // mix & sort by DateTime
            var allViewModels =
                messages
                    .Concat(notes)
                    .Concat(phones)
                    .OrderByDescending(x => x.CreationDate)
                    .ToList();

            return allViewModels;
        }

        private static List<TicketItemViewModel> GetMessageViewModels(
            IUserAccountService userAccountService,
            TicketService ticketService,
            TicketdetailsModel ticket,
            TicketDetailsController ticketdetailsController,
            IFilesystemAccessService filesystemAccessService,
            IControllerBuilder controllerBuilder,
            AttachmentViewModelFactory attachmentsViewModelFactory,
            IMessageWindowService messageWindowService)
        {
            // create
            var cmd = new TicketMessageHyperlinkClickedCommand(ticketdetailsController);

            // A single hyperlink command, created above, is shared by every message view model of
            // this ticket.
            var viewModels = new List<TicketItemViewModel>();
            foreach (TicketdetailsNachricht message in ticket.Nachrichten)
            {
                TicketItemViewModel nachrichtViewModel = GetMessageViewModelFrom(ticket,
                                                                                 userAccountService,
                                                                                 ticketService,
                                                                                 message,
                                                                                 cmd,
                                                                                 ticketdetailsController,
                                                                                 filesystemAccessService,
                                                                                 controllerBuilder,
                                                                                 attachmentsViewModelFactory,
                                                                                 messageWindowService);
                viewModels.Add(nachrichtViewModel);
            }

            return viewModels;
        }

        private static NachrichtViewModel GetMessageViewModelFrom(
            TicketdetailsModel ticketdetailsModel,
            IUserAccountService userAccountService,
            TicketService ticketService,
            TicketdetailsNachricht message,
            TicketMessageHyperlinkClickedCommand ticketMessageHyperlinkClickedCommand,
            TicketDetailsController ticketdetailsController,
            IFilesystemAccessService filesystemAccessService,
            IControllerBuilder controllerBuilder,
            AttachmentViewModelFactory attachmentsViewModelFactory,
            IMessageWindowService messageWindowService)
        {
            // Each message gets its own list view controller and attachments controller, so
            // attachment lists are not shared between entries.
            var attachmentsListViewController = controllerBuilder.CreateControllerOfType<IListViewController<AttachmentViewModel>>();
            AttachmentsController fileUploadController = GetFileUploadControlllerFrom(userAccountService, ticketService, filesystemAccessService, attachmentsListViewController, attachmentsViewModelFactory, messageWindowService);
            // Initialization is started here, and its result is not waited on before the
            // attachments view model is handed to the new item.
            fileUploadController.InitializeAsync();


            // Order matters: the list of further recipients below is filtered against this first
            // recipient.
            string ersterEmpfaenger = GetErsterEmpfaengerMessage(ticketdetailsModel.IstVonBenutzerErstellt, message);
            string ersterCc = GetErsterCcMessage(message);


            List<string> weitereEmpfaenger = GetWeitereEmpfaengerMessage(message, ersterEmpfaenger);
            List<CcForUi> weitereCc = GetWeitereCcMessage(message);
            // Only the response addresses of the further CC entries reach the view model; the
            // first CC is already a single address string.
            List<string> weitereCcString = weitereCc.Select(x => x.ResponseAddress).ToList();

            string absender = GetAbsenderForMessage(ticketdetailsModel.IstVonBenutzerErstellt, message);
            // Each message gets its own embedded-images view model, keyed by the message's Key.
            var showEmbeddedImagesViewModel = new ShowEmbeddedImagesViewModel(new ShowEmbeddedImagesCommands(ticketdetailsController, userAccountService), message.Key);

            return Create(message,
                          ticketdetailsModel.IstVonBenutzerErstellt,
                          message.IstInitialeNachrichtDesTickets,
                          absender,
                          ersterEmpfaenger,
                          ersterCc,
                          weitereEmpfaenger,
                          weitereCcString,
                          fileUploadController.ViewModel,
                          showEmbeddedImagesViewModel,
                          ticketMessageHyperlinkClickedCommand);
        }

        private static string GetErsterCcMessage(TicketdetailsNachricht message)
        {
            // Returns null when the message has no CC entries, and that null is passed on as the
            // first CC.
            return message.Cc.FirstOrDefault()?.ResponseAddress;
        }

        private static string GetErsterEmpfaengerMessage(bool ticketIstVonBenutzerErstellt, TicketdetailsNachricht message)
        {
            string ersterEmpfaenger;
            // For incoming messages on a user-created ticket, the first recipient is left empty;
            // in every other case it is the first entry of Empfaenger.
            switch (message.Richtung)
            {
                case Data.Contracts.TransferObjects.Organizer.Enumerations.MessageDirection.Incoming:
                    ersterEmpfaenger = ticketIstVonBenutzerErstellt ? string.Empty : message.Empfaenger.FirstOrDefault();
                    break;
                default:
                    ersterEmpfaenger = message.Empfaenger.FirstOrDefault();
                    break;
            }
            // Turns a missing first recipient into an empty string, so a message with no
            // recipients yields "" rather than null.
            return ersterEmpfaenger ?? string.Empty;
        }

        private static List<CcForUi> GetWeitereCcMessage(TicketdetailsNachricht message)
        {
            // The guard is needed because First() below throws on an empty sequence.
            if (message.Cc.Any() == false)
                return new List<CcForUi>();

            // Except is set-based: the result holds only distinct entries and drops every entry
            // that matches the sequence built from the first CC under CcForUi's equality, so a
            // repeated first CC disappears entirely.
            return message.Cc.Except(message.Cc.First().Yield()).ToList();
        }

        private static List<string> GetWeitereEmpfaengerMessage(TicketdetailsNachricht message, string ersterEmpfaenger)
        {
            // Removes every entry equal to the first recipient, not just one: with Empfaenger [a,
            // b, a] and first recipient a, the result is [b]. When the first recipient is empty,
            // as for incoming messages on user-created tickets, all non-empty recipients remain.
            return message.Empfaenger.Where(x => x != ersterEmpfaenger).ToList();
        }

        private static string GetAbsenderForMessage(
            bool ticketIstVonBenutzerErstellt,
            TicketdetailsNachricht message)
        {
            string absender;
            // create absender values
            if (ticketIstVonBenutzerErstellt && message.IstInitialeNachrichtDesTickets)
            {
                absender = message.Ersteller is null ? Resources.Ticketdetails_Nachrichtheader_ErstellerUnbekannt : message.Ersteller.Name;
            }
            else
            {
                // A missing reply channel yields the unknown-sender text, whether or not a creator
                // is set.
                if (message.AbsenderAntwortkanal is null)
                {
                    absender = Resources.Ticketdetails_Nachrichtheader_AbsenderUnbekannt;
                }
                else
                {
                    string absenderAntwortkanal = message.AbsenderAntwortkanal.ResponseAddress;

                    // An empty reply address falls back to the creator's name, the same way as the
                    // initial-message branch.
                    if (absenderAntwortkanal == string.Empty)
                    {
                        absender = message.Ersteller is null ? Resources.Ticketdetails_Nachrichtheader_ErstellerUnbekannt : message.Ersteller.Name;
                    }
                    else
                    {
                        // A non-empty address is shown alone, or with the creator's name in
                        // brackets; for example, address a@b with creator Support gives "a@b
                        // (Support)".
                        absender = message.Ersteller is null ? absenderAntwortkanal : $"{absenderAntwortkanal} ({message.Ersteller.Name})";
                    }
                }
            }

            return absender;
        }

        private static List<TicketItemViewModel> GetTelefonatViewModels(
            IUserAccountService userAccountService,
            TicketService ticketService,
            IReadOnlyCollection<TicketdetailsTelefonat> telefonateOfTicket,
            IFilesystemAccessService filesystemAccessService,
            IControllerBuilder controllerBuilder,
            AttachmentViewModelFactory attachmentsViewModelFactory,
            IMessageWindowService messageWindowService)
        {
            // Select is lazy, but ToList runs it once here, so exactly one list view controller
            // and one attachments controller are created per phone call. Cast lifts the
            // TelefonatViewModel results to the base type.
            List<TicketItemViewModel> viewModels = telefonateOfTicket
                .Select(telefonat =>
                {
                    var attachmentsListViewController = controllerBuilder.CreateControllerOfType<IListViewController<AttachmentViewModel>>();
                    return GetTelefonatViewModelFrom(userAccountService, ticketService, telefonat, filesystemAccessService, attachmentsListViewController, attachmentsViewModelFactory, messageWindowService);
                }).Cast<TicketItemViewModel>().ToList();
            return viewModels;
        }

        private static TelefonatViewModel GetTelefonatViewModelFrom(
            IUserAccountService userAccountService,
            TicketService ticketService,
            TicketdetailsTelefonat telefonat,
            IFilesystemAccessService filesystemAccessService,
            IListViewController<AttachmentViewModel> attachmentsListViewController,
            AttachmentViewModelFactory attachmentsViewModelFactory,
            IMessageWindowService messageWindowService)
        {
            AttachmentsController fileUploadController = GetFileUploadControlllerFrom(userAccountService, ticketService, filesystemAccessService, attachmentsListViewController, attachmentsViewModelFactory, messageWindowService);
            // As with messages, initialization is started without waiting before the attachments
            // view model is passed to Create.
            fileUploadController.InitializeAsync();
            return Create(telefonat, fileUploadController.ViewModel);
        }

        private static List<TicketItemViewModel> GetNoteViewModels(
            IUserAccountService userAccountService,
            TicketService ticketService,
            IReadOnlyCollection<TicketdetailsNotiz> notesOfTicket,
            IFilesystemAccessService filesystemAccessService,
            IControllerBuilder controllerBuilder,
            AttachmentViewModelFactory attachmentsViewModelFactory,
            IMessageWindowService messageWindowService)
        {
            var noteViewModels = new List<TicketItemViewModel>();
            // Notes are built in the order of the collection; their final position is set later by
            // the creation-date sort.
            foreach (TicketdetailsNotiz note in notesOfTicket)
            {
                NotizViewModel notizViewModel = GetNotizViewModelFrom(userAccountService, ticketService, note, filesystemAccessService, controllerBuilder, attachmentsViewModelFactory, messageWindowService);
                noteViewModels.Add(notizViewModel);
            }
            return noteViewModels;
        }

        private static NotizViewModel GetNotizViewModelFrom(
            IUserAccountService userAccountService,
            TicketService ticketService,
            TicketdetailsNotiz note,
            IFilesystemAccessService filesystemAccessService,
            IControllerBuilder controllerBuilder,
            AttachmentViewModelFactory attachmentsViewModelFactory,
            IMessageWindowService messageWindowService)
        {
            // A fresh list view controller is requested from the builder for every note.
            var attachmentsListViewController = controllerBuilder.CreateControllerOfType<IListViewController<AttachmentViewModel>>();
            AttachmentsController fileUploadController = GetFileUploadControlllerFrom(userAccountService, ticketService, filesystemAccessService, attachmentsListViewController, attachmentsViewModelFactory, messageWindowService);
            fileUploadController.InitializeAsync();
            return Create(note, fileUploadController.ViewModel);
        }

        /// <summary>
        /// Creates a new AttachmentsController on every call; each caller passes a list view
        /// controller created just for that entry.
        /// </summary>
        private static AttachmentsController GetFileUploadControlllerFrom(
            IUserAccountService userAccountService,
            TicketService ticketService,
            IFilesystemAccessService filesystemAccessService,
            IListViewController<AttachmentViewModel> attachmentsListViewController,
            AttachmentViewModelFactory attachmentsViewModelFactory,
            IMessageWindowService messageWindowService)
        {
            return new AttachmentsController(filesystemAccessService, userAccountService, ticketService, attachmentsListViewController, attachmentsViewModelFactory, messageWindowService);
        }
        #endregion Methods
    }
}
