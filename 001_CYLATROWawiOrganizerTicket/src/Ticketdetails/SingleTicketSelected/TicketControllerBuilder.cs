/*
 * Creates the controllers for the single-ticket detail area: the phone-call, note and message
 * editors and the ticket details controller. Each method takes every dependency as a parameter and
 * only calls the matching constructor. The caller therefore owns all services, commands and
 * sub-controllers and decides whether any of them are shared. The builder keeps no state, so its
 * methods can be called in any order and repeatedly, and each call yields a new controller.
 */
using System.Windows;
using System.Windows.Threading;
using Easy.MessageHub;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage.OffeneSendungen;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateNote;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateTelefonat;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.RecentMetadata;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.TicketInformations;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected
{
    internal sealed class TicketControllerBuilder
    {
        internal CreateTelefonatController CreateTelefonatController(IMessageHub messageHub,
            IFilesystemAccessService filesystemAccessService,
            IUserAccountService userAccountService,
            IAttachmentsController attachmentsListViewControllerForCreateTelefonat, SaveCommand saveCommand,
            ResetCommand resetCommand)
        {
            // The constructor takes the user account service before the message hub, the reverse
            // of this method's parameter order. Keep this mapping in step when either signature
            // changes.
            return new CreateTelefonatController(userAccountService, messageHub,
                filesystemAccessService, attachmentsListViewControllerForCreateTelefonat, saveCommand, resetCommand);
        }
        
        /// <summary>
        /// Besides the dependencies the phone-call editor takes, the note editor also needs the
        /// ticket service and an attachment view model factory.
        /// </summary>
        internal CreateNoteController CreateNoteController(IMessageHub messageHub,
            IFilesystemAccessService filesystemAccessService,
            IUserAccountService userAccountService,
            TicketService ticketService, AttachmentViewModelFactory attachmentFactory, 
            IAttachmentsController attachmentsListViewControllerForCreateNote, SaveCommand saveCommand, 
            ResetCommand resetCommand)
        {
            // The arguments are reordered here: the filesystem service comes first, and the
            // attachments controller comes before the attachment factory, unlike this method's
            // signature.
            return new CreateNoteController(filesystemAccessService, userAccountService,
                messageHub, ticketService, attachmentsListViewControllerForCreateNote, attachmentFactory,
                saveCommand, resetCommand);
        }
        
        internal TicketDetailsController CreateTicketDetailsViewController(IUserAccountService userAccountService,
            IVorgangsDispatcher vorgangsDispatcher, TicketService ticketService, 
            IFilesystemAccessService filesystemAccessService, IMessageWindowService messageWindowService, 
            AttachmentViewModelFactory attachmentsViewModelFactory, 
            RecentMetadataController recentMetadataController, IAnhangWhitelistAggregate anhangWhitelistAggregate, 
            IAnhangWhitelistService anhangWhitelistService, TicketInformationsViewController ticketInformationsController,
            CoreConnector.Contracts.Servicedesk.IServicedeskCoreConnector servicedeskCoreConnectorService,
            TicketDetailsCommands ticketDetailsCommands)
        {
            // TicketDetailsCommands moves to second position, ahead of the dispatcher. The other
            // arguments keep the relative order of this method's signature.
            return new TicketDetailsController(userAccountService, ticketDetailsCommands, vorgangsDispatcher,
                ticketService, filesystemAccessService, 
                messageWindowService, attachmentsViewModelFactory, 
                recentMetadataController, anhangWhitelistAggregate, anhangWhitelistService,
                ticketInformationsController, servicedeskCoreConnectorService);
        }

        /// <summary>
        /// Builds the message editor controller. Unlike the note and phone-call editors, it takes a
        /// cancel command instead of a reset command, plus dialog, signature and outbound-channel
        /// selection dependencies.
        /// </summary>
        internal CreateMessageController CreateMessageViewController(
            IFilesystemAccessService filesystemAccessService,
            IDialogWindowService dialogWindowService,
            IUserAccountService userAccountService,
            IMessageWindowService messageWindowService,
            ISignaturenService signaturenService,
            TicketService ticketService,
            SaveCommand saveCommand,
            IMessageHub messageHub,
            IVorgangsDispatcher vorgangsDispatcher,
            IAttachmentsController attachmentsListViewController,
            AttachmentViewModelFactory attachmentsViewModelFactory,
            EmailAusgangskanalSelectionController emailAusgangskanalSelectionController,
            OffeneSendungenSelectionController offeneSendungenSelectionController,
            CancelMessageCommand cancelMessageCommand)
        {
            // The argument order differs from the parameters: the message hub moves ahead of the
            // dialog service, and the cancel command follows the save command, ahead of the ticket
            // service.
            var createMessageViewController = new CreateMessageController(filesystemAccessService,
                userAccountService, messageHub, dialogWindowService, signaturenService,
                messageWindowService, saveCommand, cancelMessageCommand, ticketService, vorgangsDispatcher,
                attachmentsListViewController, attachmentsViewModelFactory, emailAusgangskanalSelectionController,
                offeneSendungenSelectionController);
            return createMessageViewController;
        }

    }
}
