/*
 * Builds the view models for the ticket detail timeline, covering its messages, notes and phone
 * calls, and returns them in one list with the newest first. Each item gets its own attachments
 * list controller and AttachmentsController, built from the same services, so items do not share
 * attachment state. For messages it also works out the header texts: the sender, the first
 * recipient and first CC shown on their own, and the remaining recipients and CCs. All messages of
 * one ticket share a single hyperlink command that forwards to the details controller's Open
 * method.
 */
using CYLATRO.Mvvm.Controller;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.CoreConnector.Contracts.Servicedesk;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.ShowEmbeddedImages;
using CYLATRO.Wawi.UserManagement.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

// ReSharper disable once CheckNamespace
namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails;

internal static class TicketItemViewModelFactory
{
    /// <summary>
    /// Create has three overloads, and the compiler picks one by the item type, so each kind of
    /// ticket item maps to its own view model class.
    /// </summary>
    private static NachrichtViewModel Create(TicketdetailsNachricht nachricht, bool gehoertZuBenutzererstelltemTicket, bool istInitialeNachrichtDesTickets, string absender, string ersterEmpfaenger, string ersterCc, List<string> weitereEmpfaenger, List<string> weitereCc, AttachmentsControlViewModel viewModel, ShowEmbeddedImagesViewModel showEmbeddedImagesViewModel, ICommand ticketMessageHyperlinkClickedCommand)
    {
        return new NachrichtViewModel(nachricht, gehoertZuBenutzererstelltemTicket, istInitialeNachrichtDesTickets, absender, ersterEmpfaenger, ersterCc, weitereEmpfaenger, weitereCc, viewModel, showEmbeddedImagesViewModel, ticketMessageHyperlinkClickedCommand);
    }

    private static NotizViewModel Create(TicketdetailsNotiz notiz, AttachmentsControlViewModel viewModel)
    {
        return new NotizViewModel(notiz, viewModel);
    }

    private static TelefonatViewModel Create(TicketdetailsTelefonat telefonat, AttachmentsControlViewModel viewModel)
    {
        return new TelefonatViewModel(telefonat, viewModel);
    }

    /// <summary>
    /// OrderByDescending sorts the newest items first and is stable. For example, a message and a
    /// note with the same CreationDate keep the concatenation order: messages before notes, and
    /// notes before phone calls.
    /// </summary>
    internal static IList<TicketItemViewModel> CreateViewModelsOrderedByCreation(TicketdetailsModel currentSelectedTicket, TicketDetailsController ticketdetailsController, IUserAccountService userAccountService, TicketService ticketService, IFilesystemAccessService filesystemAccessService, IControllerBuilder controllerBuilder, AttachmentViewModelFactory attachmentsViewModelFactory, IMessageWindowService messageWindowService, IServicedeskCoreConnector servicedeskCoreConnectorService)
    {
        var nachrichten = GetMessageViewModels(userAccountService, ticketService, currentSelectedTicket, ticketdetailsController, filesystemAccessService, controllerBuilder, attachmentsViewModelFactory, messageWindowService, servicedeskCoreConnectorService);
        var notizen = GetNoteViewModels(userAccountService, ticketService, currentSelectedTicket.Notizen, filesystemAccessService, controllerBuilder, attachmentsViewModelFactory, messageWindowService, servicedeskCoreConnectorService);
        var telefonate = GetTelefonatViewModels(userAccountService, ticketService, currentSelectedTicket.Telefonate, filesystemAccessService, controllerBuilder, attachmentsViewModelFactory, messageWindowService, servicedeskCoreConnectorService);
        // The three lists are typed as TicketItemViewModel so they can be concatenated before
        // sorting.
        return nachrichten.Concat(notizen).Concat(telefonate).OrderByDescending(x => x.CreationDate).ToList();
    }

    private static List<TicketItemViewModel> GetMessageViewModels(IUserAccountService userAccountService, TicketService ticketService, TicketdetailsModel ticket, TicketDetailsController ticketdetailsController, IFilesystemAccessService filesystemAccessService, IControllerBuilder controllerBuilder, AttachmentViewModelFactory attachmentsViewModelFactory, IMessageWindowService messageWindowService, IServicedeskCoreConnector servicedeskCoreConnectorService)
    {
        // A single command instance is created per ticket and handed to every message view model,
        // so clicks on links in any message reach the same Open action.
        var ticketMessageHyperlinkClickedCommand = new TicketMessageHyperlinkClickedCommand(ticketdetailsController.Open);
        var items = new List<TicketItemViewModel>();
        foreach (var ticketdetailsNachricht in ticket.Nachrichten)
        {
            var viewModel = GetMessageViewModelFrom(ticket, userAccountService, ticketService, ticketdetailsNachricht, ticketMessageHyperlinkClickedCommand, ticketdetailsController, filesystemAccessService, controllerBuilder, attachmentsViewModelFactory, messageWindowService, servicedeskCoreConnectorService);
            items.Add(viewModel);
        }

        return items;
    }

    private static NachrichtViewModel GetMessageViewModelFrom(TicketdetailsModel ticketdetailsModel, IUserAccountService userAccountService, TicketService ticketService, TicketdetailsNachricht message, ICommand ticketMessageHyperlinkClickedCommand, TicketDetailsController ticketdetailsController, IFilesystemAccessService filesystemAccessService, IControllerBuilder controllerBuilder, AttachmentViewModelFactory attachmentsViewModelFactory, IMessageWindowService messageWindowService, IServicedeskCoreConnector servicedeskCoreConnectorService)
    {
        // Each message gets a new list-view controller, so its attachments are listed separately
        // from those of other items.
        var attachmentsListViewController = controllerBuilder.CreateControllerOfType<ListView.Contracts.IListViewController<AttachmentViewModel>>();
        var fileUploadController = GetFileUploadControlllerFrom(userAccountService, ticketService, filesystemAccessService, attachmentsListViewController, attachmentsViewModelFactory, messageWindowService, servicedeskCoreConnectorService);
        // Initialization is started here, and the view model is read from the controller right
        // afterwards.
        fileUploadController.InitializeAsync().ConfigureAwait(true);

        // The first recipient is computed before the remaining recipients because
        // GetWeitereEmpfaengerMessage filters by it.
        var ersterEmpfaenger = GetErsterEmpfaengerMessage(ticketdetailsModel.IstVonBenutzerErstellt, message);
        var ersterCc = GetErsterCcMessage(message);
        var weitereEmpfaenger = GetWeitereEmpfaengerMessage(message, ersterEmpfaenger);
        var weitereCc = GetWeitereCcMessage(message);
        var absender = GetAbsenderForMessage(ticketdetailsModel.IstVonBenutzerErstellt, message);
        // The remaining CCs are reduced to their response addresses here, while the first CC was
        // already turned into an address by GetErsterCcMessage. The embedded images view model is
        // tied to this message through message.Key.
        return Create(message, ticketdetailsModel.IstVonBenutzerErstellt, message.IstInitialeNachrichtDesTickets, absender, ersterEmpfaenger, ersterCc, weitereEmpfaenger, weitereCc.Select(x => x.ResponseAddress).ToList(), fileUploadController.ViewModel, new ShowEmbeddedImagesViewModel(new ShowEmbeddedImagesCommands(ticketdetailsController, userAccountService), message.Key), ticketMessageHyperlinkClickedCommand);
    }

    /// <summary>
    /// Returns null when the message has no CC entries.
    /// </summary>
    private static string? GetErsterCcMessage(TicketdetailsNachricht message)
    {
        return message.Cc.FirstOrDefault()?.ResponseAddress;
    }

    /// <summary>
    /// For an outgoing message on a ticket the user created, the header shows no first recipient,
    /// so all recipients move to the remaining list. Otherwise the first recipient is used, and a
    /// missing recipient becomes an empty string rather than null.
    /// </summary>
    private static string GetErsterEmpfaengerMessage(bool ticketIstVonBenutzerErstellt, TicketdetailsNachricht message)
    {
        string? ersterEmpfaenger;
        if (message.Richtung == CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations.MessageDirection.Outgoing)
        {
            // For example, with recipients ["a", "b"], a user-created ticket gives "" here, while
            // any other ticket gives "a".
            ersterEmpfaenger = ticketIstVonBenutzerErstellt ? string.Empty : message.Empfaenger.FirstOrDefault();
        }
        else
        {
            ersterEmpfaenger = message.Empfaenger.FirstOrDefault();
        }

        return ersterEmpfaenger ?? string.Empty;
    }

    private static List<CcForUi> GetWeitereCcMessage(TicketdetailsNachricht message)
    {
        // An empty Cc list returns early because First would throw on an empty sequence. Except
        // uses the default equality of CcForUi and returns distinct elements, so entries equal to
        // the first CC and repeats among the rest are dropped.
        return !message.Cc.Any() ? new List<CcForUi>() : message.Cc.Except(message.Cc.First().Yield()).ToList();
    }

    private static List<string> GetWeitereEmpfaengerMessage(TicketdetailsNachricht message, string ersterEmpfaenger)
    {
        // Every recipient that is ordinally equal to the first one is removed, not just its first
        // occurrence. For example, ["a", "b", "a"] with first "a" gives ["b"]. When the first
        // recipient is "", nothing is removed unless an entry is itself empty.
        return message.Empfaenger.Where(x => !string.Equals(x, ersterEmpfaenger, StringComparison.Ordinal)).ToList();
    }

    /// <summary>
    /// The checks run in a fixed order, and the first match decides the sender text. The opening
    /// message of a user-created ticket shows its creator. A missing reply channel shows the
    /// unknown-sender text. An empty address falls back to the creator. Any other case shows the
    /// address.
    /// </summary>
    private static string GetAbsenderForMessage(bool ticketIstVonBenutzerErstellt, TicketdetailsNachricht message)
    {
        // This check comes before the reply channel null check, so the opening message of a
        // user-created ticket never shows the unknown-sender text.
        if (ticketIstVonBenutzerErstellt && message.IstInitialeNachrichtDesTickets)
        {
            return message.Ersteller is not null ? message.Ersteller.Name : Properties.Resources.Ticketdetails_Nachrichtheader_ErstellerUnbekannt;
        }

        if (message.AbsenderAntwortkanal is null)
        {
            return Properties.Resources.Ticketdetails_Nachrichtheader_AbsenderUnbekannt;
        }

        var absender = message.AbsenderAntwortkanal.ResponseAddress;
        // An existing reply channel with an empty address is treated like a user-authored message
        // and shows the creator's name, or the unknown-creator text when there is no creator.
        if (absender == string.Empty)
        {
            return message.Ersteller is not null ? message.Ersteller.Name : Properties.Resources.Ticketdetails_Nachrichtheader_ErstellerUnbekannt;
        }

        return absender;
    }

    private static List<TicketItemViewModel> GetTelefonatViewModels(IUserAccountService userAccountService, TicketService ticketService, IReadOnlyCollection<TicketdetailsTelefonat> telefonateOfTicket, IFilesystemAccessService filesystemAccessService, IControllerBuilder controllerBuilder, AttachmentViewModelFactory attachmentsViewModelFactory, IMessageWindowService messageWindowService, IServicedeskCoreConnector servicedeskCoreConnectorService)
    {
        // The controller is created inside the lambda so each phone call gets its own one. Cast
        // then widens the items to the base type for the combined list.
        return telefonateOfTicket.Select(telefonat =>
        {
            var attachmentsListViewController = controllerBuilder.CreateControllerOfType<ListView.Contracts.IListViewController<AttachmentViewModel>>();
            return GetTelefonatViewModelFrom(userAccountService, ticketService, telefonat, filesystemAccessService, attachmentsListViewController, attachmentsViewModelFactory, messageWindowService, servicedeskCoreConnectorService);
        }).Cast<TicketItemViewModel>().ToList();
    }

    private static TelefonatViewModel GetTelefonatViewModelFrom(IUserAccountService userAccountService, TicketService ticketService, TicketdetailsTelefonat telefonat, IFilesystemAccessService filesystemAccessService, ListView.Contracts.IListViewController<AttachmentViewModel> attachmentsListViewController, AttachmentViewModelFactory attachmentsViewModelFactory, IMessageWindowService messageWindowService, IServicedeskCoreConnector servicedeskCoreConnectorService)
    {
        // The same attachments setup is used as for messages and notes; only the view model type
        // differs.
        var fileUploadController = GetFileUploadControlllerFrom(userAccountService, ticketService, filesystemAccessService, attachmentsListViewController, attachmentsViewModelFactory, messageWindowService, servicedeskCoreConnectorService);
        fileUploadController.InitializeAsync().ConfigureAwait(true);
        return Create(telefonat, fileUploadController.ViewModel);
    }

    private static List<TicketItemViewModel> GetNoteViewModels(IUserAccountService userAccountService, TicketService ticketService, IReadOnlyCollection<TicketdetailsNotiz> notesOfTicket, IFilesystemAccessService filesystemAccessService, IControllerBuilder controllerBuilder, AttachmentViewModelFactory attachmentsViewModelFactory, IMessageWindowService messageWindowService, IServicedeskCoreConnector servicedeskCoreConnectorService)
    {
        // Notes are collected in their stored order; ordering by date happens only in
        // CreateViewModelsOrderedByCreation.
        var items = new List<TicketItemViewModel>();
        foreach (var ticketdetailsNotiz in notesOfTicket)
        {
            var viewModel = GetNotizViewModelFrom(userAccountService, ticketService, ticketdetailsNotiz, filesystemAccessService, controllerBuilder, attachmentsViewModelFactory, messageWindowService, servicedeskCoreConnectorService);
            items.Add(viewModel);
        }

        return items;
    }

    private static NotizViewModel GetNotizViewModelFrom(IUserAccountService userAccountService, TicketService ticketService, TicketdetailsNotiz note, IFilesystemAccessService filesystemAccessService, IControllerBuilder controllerBuilder, AttachmentViewModelFactory attachmentsViewModelFactory, IMessageWindowService messageWindowService, IServicedeskCoreConnector servicedeskCoreConnectorService)
    {
        // Each note also gets its own list-view controller and AttachmentsController, which keeps
        // its attachment list separate.
        var attachmentsListViewController = controllerBuilder.CreateControllerOfType<ListView.Contracts.IListViewController<AttachmentViewModel>>();
        var fileUploadController = GetFileUploadControlllerFrom(userAccountService, ticketService, filesystemAccessService, attachmentsListViewController, attachmentsViewModelFactory, messageWindowService, servicedeskCoreConnectorService);
        fileUploadController.InitializeAsync().ConfigureAwait(true);
        return Create(note, fileUploadController.ViewModel);
    }

    /// <summary>
    /// Returns a new controller on every call and never reuses one, so each ticket item owns its
    /// attachments view model.
    /// </summary>
    private static AttachmentsController GetFileUploadControlllerFrom(IUserAccountService userAccountService, TicketService ticketService, IFilesystemAccessService filesystemAccessService, ListView.Contracts.IListViewController<AttachmentViewModel> attachmentsListViewController, AttachmentViewModelFactory attachmentsViewModelFactory, IMessageWindowService messageWindowService, IServicedeskCoreConnector servicedeskCoreConnectorService)
    {
        return new AttachmentsController(filesystemAccessService, userAccountService, ticketService, attachmentsListViewController, attachmentsViewModelFactory, messageWindowService, servicedeskCoreConnectorService);
    }
}
