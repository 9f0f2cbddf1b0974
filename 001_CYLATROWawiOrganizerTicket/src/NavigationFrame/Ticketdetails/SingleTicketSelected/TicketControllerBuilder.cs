/*
 * Creates the controllers behind the single-ticket panes: the Telefonat, note and message editors
 * and the ticket details view. Each method forwards its arguments straight into one controller
 * constructor and returns the new object. The builder keeps no fields, so its methods can be
 * called in any order, and each call yields a fresh controller. Every service, command and
 * sub-controller comes from the caller, which decides whether instances are shared between
 * controllers by passing the same object to several methods.
 */
using Easy.MessageHub;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.CoreConnector.Contracts.Servicedesk;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelected.RespondToMultipleTickets;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateMessage;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateMessage.OffeneSendungen;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateNote;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateTelefonat;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.TicketDetails;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.TicketDetails.RecentMetadata;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.TicketDetails.TicketInformations;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected;

/// <summary>
/// Builder for <see cref="TicketController"/>.
/// </summary>
/// <remarks>
/// Each view has its own controller. All responsibilities associated with one view and nothing less should be in
/// the responsible controller (Clean Code).
///
/// Creation of controllers is done inside this builder (Factory Method Pattern).
/// </remarks>
internal sealed class TicketControllerBuilder
{
    /// <summary>
    /// The Telefonat editor needs no ticket service or attachment factory, unlike the note and
    /// message editors built below.
    /// </summary>
    internal CreateTelefonatController CreateTelefonatController(
        IMessageHub messageHub,
        IFilesystemAccessService filesystemAccessService,
        IUserAccountService userAccountService,
        IAttachmentsController attachmentsListViewControllerForCreateTelefonat,
        SaveCommand saveCommand,
        ResetCommand resetCommand)
    {
        // The positional attachments argument is legal after named ones only because every named
        // argument before it sits in its declared position. Reordering those named arguments
        // therefore breaks compilation.
        return new CreateTelefonatController(
            userAccountService: userAccountService,
            messageHub: messageHub,
            filesystemAccessService: filesystemAccessService,
            attachmentsListViewControllerForCreateTelefonat,
            saveCommand: saveCommand,
            resetCommand: resetCommand);
    }

    /// <summary>
    /// Unlike the Telefonat builder, this one also passes a ticket service and an attachment
    /// view-model factory.
    /// </summary>
    internal CreateNoteController CreateNoteController(
        IMessageHub messageHub,
        IFilesystemAccessService filesystemAccessService,
        IUserAccountService userAccountService,
        TicketService ticketService,
        AttachmentViewModelFactory attachmentFactory,
        IAttachmentsController attachmentsListViewControllerForCreateNote,
        SaveCommand saveCommand,
        ResetCommand resetCommand)
    {
        // All arguments are positional, so they must follow the constructor's parameter order.
        // Here the attachments controller comes before the factory, the reverse of this method's
        // parameter list, and messageHub moves from first to third.
        return new CreateNoteController(
            filesystemAccessService,
            userAccountService,
            messageHub,
            ticketService,
            attachmentsListViewControllerForCreateNote,
            attachmentFactory,
            saveCommand,
            resetCommand);
    }

    /// <summary>
    /// This method's parameter order differs from the constructor's: the commands object comes last
    /// here but second in the call below.
    /// </summary>
    internal TicketDetailsController CreateTicketDetailsViewController(IUserAccountService userAccountService,
        IVorgangsDispatcher vorgangsDispatcher,
        TicketService ticketService,
        IFilesystemAccessService filesystemAccessService,
        IMessageWindowService messageWindowService,
        AttachmentViewModelFactory attachmentsViewModelFactory,
        RecentMetadataController recentMetadataController,
        IAnhangWhitelistAggregate anhangWhitelistAggregate,
        IAnhangWhitelistService anhangWhitelistService,
        TicketInformationsViewController ticketInformationsController,
        IServicedeskCoreConnector servicedeskCoreConnectorService,
        TicketDetailsCommands ticketDetailsCommands)
    {
        // ticketDetailsCommands is passed positionally as the second argument. This compiles only
        // while userAccountService stays the first named argument, in its declared position.
        return new TicketDetailsController(
            userAccountService: userAccountService,
            ticketDetailsCommands,
            vorgangsDispatcher: vorgangsDispatcher,
            ticketService: ticketService,
            filesystemAccessService: filesystemAccessService,
            messageWindowService: messageWindowService,
            attachmentsViewModelFactory: attachmentsViewModelFactory,
            recentMetadataController: recentMetadataController,
            anhangWhitelistAggregate: anhangWhitelistAggregate,
            anhangWhitelistService: anhangWhitelistService,
            ticketInformationsController: ticketInformationsController,
            servicedeskCoreConnectorService: servicedeskCoreConnectorService);
    }

    /// <summary>
    /// The cancel command is received as cancelMessageCommand and handed on as the constructor's
    /// cancelCommand argument.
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
        // The trailing positional offeneSendungenSelectionController requires every named argument
        // before it to stay in its declared position, so those arguments cannot be reordered
        // freely.
        return new CreateMessageController(
            filesystemAccessService: filesystemAccessService,
            userAccountService: userAccountService,
            messageHub: messageHub,
            dialogWindowService: dialogWindowService,
            signaturenService: signaturenService,
            messageWindowService: messageWindowService,
            saveCommand: saveCommand,
            cancelCommand: cancelMessageCommand,
            ticketService: ticketService,
            vorgangsDispatcher: vorgangsDispatcher,
            attachmentsListViewController: attachmentsListViewController,
            attachmentsViewModelFactory: attachmentsViewModelFactory,
            emailAusgangskanalSelectionController: emailAusgangskanalSelectionController,
            offeneSendungenSelectionController);
    }
}
