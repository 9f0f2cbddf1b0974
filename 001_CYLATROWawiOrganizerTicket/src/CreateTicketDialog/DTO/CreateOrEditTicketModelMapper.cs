/*
 * Builds CreateOrEditTicketModel instances in three ways: a new ticket from RetoureTicketData, a
 * new ticket from service-desk TicketPresetData, and an edit model from an
 * EditTicketDialogDataContainer. The two new-ticket factories share the same defaults: a new
 * TicketKey, the status from StatusService.GetFirst, normal priority, a message count of 1,
 * user-created, and every edit flag true. Each of them fetches a ticket number once and uses it
 * both in the subject and as the unique id. The existing-data path converts each container part
 * through small private helpers that turn absent parts into null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Keys;
using CYLATRO.Shared.ChangeTracking;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;
using CYLATRO.Wawi.Organizer.Ticket.Contracts.Retoure;
using CYLATRO.Wawi.Organizer.Ticket.Core.CreateTicketFromDialog;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;

internal class CreateOrEditTicketModelMapper
{
    /// <summary>
    /// The Kunde is built from the return data; the ticket number source is a caller-supplied
    /// function keyed by the user's primary FirmaKey.
    /// </summary>
    internal static CreateOrEditTicketModel GetModelForRetoure(RetoureTicketData retoureTicketData,
        FirmaKey currentUserPrimaryBenutzerFirmaKey, Func<FirmaKey, string> getNextTicketNumber)
    {
        // The return's Email is registered as a Rechnungsadresse entry, and
        // GetStandardRechnungsEmailAdresse on the aggregate then supplies the Kunde's mail address
        // below.
        var mailAdress = new CustomerMailAdress(retoureTicketData.Email, AdressTyp.Rechnungsadresse, false);
        var mailAdresses = new CustomerMailAdressAggregate();
        mailAdresses.AddMailAddress(mailAdress);

        const bool areAttachmentsEditable = true;
        const bool isContentEditable = true;
        const bool isSubjectEditable = true;

        // Both new-ticket factories start in whatever status StatusService.GetFirst returns.
        var newStatusModel = new EditTicketStatusModel(StatusService.GetFirst().StatusKey);
        // Newest incoming message built with an empty response address, a new TicketItemKey, and
        // both flags set to true.
        var newestIncomingMessage =
            new EditTicketNeuesteEingegangeneNachrichtModel(new EditTicketAntwortkanalModel(string.Empty),
                new TicketItemKey(), true, true);
        var kunde = new EditTicketKunde(retoureTicketData.Vorname, retoureTicketData.Name,
            retoureTicketData.Telefon,
            new Company(retoureTicketData.FirmaName,
                retoureTicketData.Strasse, retoureTicketData.Stadt, retoureTicketData.PLZ),
            retoureTicketData.Kundennummer,
            mailAdresses.GetStandardRechnungsEmailAdresse(), new KundeKey(retoureTicketData.KKunde));
        // Called exactly once, so the subject and the uniqueId argument below carry the same
        // value.
        var ticketNumber = getNextTicketNumber(currentUserPrimaryBenutzerFirmaKey);
        // Empty HTML body, a subject built from RetoureNummer and the ticket number, and an empty
        // attachment collection.
        var initialMessage = new EditTicketErsteNachrichtModel(new TicketItemKey(),
            string.Empty,
            MessageSubject.GetValidMessageSubject(retoureTicketData.RetoureNummer, ticketNumber),
            new ChangeTrackingCollection<EditTicketMessageAttachment>());
        
        // A ticket created from a return has no labels, no agent and no supplier, normal priority,
        // one message, is user-created, and everything is editable.
        return new CreateOrEditTicketModel(
            new TicketKey(),
            new List<EditTicketGruppeModel>(),
            null,
            newStatusModel,
            TicketPriority.Normal,
            newestIncomingMessage,
            null,
            kunde,
            1,
            true,
            initialMessage,
            areAttachmentsEditable,
            isContentEditable,
            isSubjectEditable,
            ticketNumber,
            null);
    }

    /// <summary>
    /// Same defaults as GetModelForRetoure, but with no Kunde and with the labels taken from the
    /// preset.
    /// </summary>
    internal static CreateOrEditTicketModel GetModelForServicedesk(TicketPresetData preSetData,
        FirmaKey currentUserPrimaryBenutzerFirmaKey, Func<FirmaKey, string> getNextTicketNumber)
    {
        const bool areAttachmentsEditable = true;
        const bool isContentEditable = true;
        const bool isSubjectEditable = true;

        var newStatusModel = new EditTicketStatusModel(StatusService.GetFirst().StatusKey);
        var newestIncomingMessage =
            new EditTicketNeuesteEingegangeneNachrichtModel(new EditTicketAntwortkanalModel(string.Empty),
                new TicketItemKey(), true, true);

        var ticketNumber = getNextTicketNumber(currentUserPrimaryBenutzerFirmaKey);
        // An empty string is passed as the first argument, so only the ticket number goes into the
        // subject.
        var messageSubject = MessageSubject.GetValidMessageSubject(string.Empty, ticketNumber);
        var initialMessage = new EditTicketErsteNachrichtModel(new TicketItemKey(),
            string.Empty, messageSubject, new ChangeTrackingCollection<EditTicketMessageAttachment>());
        
        // Kunde and Lieferant are both null here, so HasCustomer and HasLieferant start out false.
        return new CreateOrEditTicketModel(
            new TicketKey(),
            preSetData.Labels.Select(x=> new EditTicketGruppeModel(x)).ToList(),
            null,
            newStatusModel,
            TicketPriority.Normal,
            newestIncomingMessage,
            null,
            null,
            1,
            true,
            initialMessage,
            areAttachmentsEditable,
            isContentEditable,
            isSubjectEditable,
            ticketNumber,
            null);
    }

    /// <summary>
    /// Copies or wraps every stored field; only the subject is rebuilt rather than copied.
    /// </summary>
    internal static CreateOrEditTicketModel GetModelFromExistingData(EditTicketDialogDataContainer container)
    {
        var originalUserSubject = container.InitialMessage.Subject;
        // The stored subject and the ticket's UniqueId both go through GetValidMessageSubject,
        // just as the new-ticket factories build their subjects.
        var subject = MessageSubject.GetValidMessageSubject(originalUserSubject, container.UniqueId);

        var initialMessage = CreateInitialMessageFrom(container.InitialMessage, subject);

        var model = new CreateOrEditTicketModel(container.Key,
            CreateGruppenFrom(container.Gruppen),
            CreateAgentFrom(container.Agent),
            CreateStatusFrom(container.Status),
            container.Priority,
            CreateNewestMessageFrom(container.NewestMessage),
            CreateLieferantFrom(container.Lieferant),
            CreateKundeFrom(container.Kunde),
            container.MessagesCount,
            container.IsUserCreated,
            initialMessage,
            container.AreAttachmentsEditable,
            container.IsContentEditable,
            container.IsSubjectEditable,
            container.UniqueId,
            container.Reminderdate);
        return model;
    }

    /// <summary>
    /// A missing Kunde container gives a null Kunde, which HasCustomer then reports as false.
    /// </summary>
    private static EditTicketKunde CreateKundeFrom(
        EditTicketDialogDataContainer.KundeDataContainer? containerKunde)
    {
        if (containerKunde == null)
        {
            return null;
        }
        
        return new EditTicketKunde(
            containerKunde.Firstname,
            containerKunde.Lastname,
            containerKunde.Telephone,
            containerKunde.Company,
            containerKunde.Nummer,
            containerKunde.StandardRechnungsMailadresse,
            containerKunde.Key);
    }
    
    /// <summary>
    /// Same null handling as CreateKundeFrom; here the mail address is copied as a plain string.
    /// </summary>
    private static EditTicketLieferant? CreateLieferantFrom(
        EditTicketDialogDataContainer.LieferantDataContainer? containerLieferant)
    {
        if (containerLieferant == null)
        {
            return null;
        }

        return new EditTicketLieferant(
            containerLieferant.Firstname,
            containerLieferant.Lastname,
            containerLieferant.Telephone,
            containerLieferant.Mailadress,
            containerLieferant.Company,
            containerLieferant.Nummer,
            containerLieferant.Key);
    }
    
    /// <summary>
    /// A null container gives a null newest message; otherwise the sender's response address string
    /// is wrapped through CreateAntwortkanalFrom.
    /// </summary>
    private static EditTicketNeuesteEingegangeneNachrichtModel? CreateNewestMessageFrom(
        EditTicketDialogDataContainer.NeuesteEingehendeNachrichtDataContainer? containerNewestMessage)
    {
        if (containerNewestMessage == null)
        {
            return null;
        }

        return new EditTicketNeuesteEingegangeneNachrichtModel(
            CreateAntwortkanalFrom(containerNewestMessage.AbsenderAntwortkanal),
            containerNewestMessage.Key,
            containerNewestMessage.IsFromTrustedAbsender,
            containerNewestMessage.EingebetteteBilderAnzeigen);
    }

    /// <summary>
    /// The key and HTML content are copied, the subject comes from the caller, and the attachments
    /// go into a fresh tracked collection.
    /// </summary>
    private static EditTicketErsteNachrichtModel CreateInitialMessageFrom(
        EditTicketDialogDataContainer.ErsteNachrichtDataContainer containerInitialMessage,
        MessageSubject subject)
    {
        var attachments = CreateAttachmentsFrom(containerInitialMessage.Attachments);

        return new EditTicketErsteNachrichtModel(containerInitialMessage.Key,
            containerInitialMessage.HtmlContent,
            subject,
            attachments);
    }

    private static ChangeTrackingCollection<EditTicketMessageAttachment> CreateAttachmentsFrom(
        ICollection<EditTicketDialogDataContainer.ErsteNachrichtDataContainer.NachrichtAnhangDataContainer> attachments)
    {
        // Gives one EditTicketMessageAttachment per container entry, in source order; the file
        // part of each is converted by CreateAttachmentFileFrom.
        return new ChangeTrackingCollection<EditTicketMessageAttachment>(attachments.Select(x =>
            new EditTicketMessageAttachment(x.FreigabeStatus,
                CreateAttachmentFileFrom(x.File), x.AttachmentKey, x.IstFreigegeben)));
    }

    private static EditTicketMessageAttachmentFile CreateAttachmentFileFrom(
        EditTicketDialogDataContainer.ErsteNachrichtDataContainer.NachrichtAnhangDataContainer.AnhangContentDataContainer file)
    {
        // The container's FileSize becomes the model's Size; the other values keep their names.
        return new EditTicketMessageAttachmentFile(file.Key, file.Name, file.Extension, file.Hash, file.Contents,
            file.FileSize);
    }

    private static EditTicketAntwortkanalModel CreateAntwortkanalFrom(string antwortkanal)
    {
        return new EditTicketAntwortkanalModel(antwortkanal);
    }

    private static EditTicketStatusModel CreateStatusFrom(StatusKey status)
    {
        return new EditTicketStatusModel(status);
    }

    private static EditTicketAgentModel? CreateAgentFrom(BenutzerKey agentKey)
    {
        // A null or new agent key gives no agent model, so AgentModel ends up null, as it does in
        // the new-ticket factories.
        if (agentKey.IsNullOrNew())
        {
            return null;
        }

        return new EditTicketAgentModel(agentKey);
    }

    private static IList<EditTicketGruppeModel> CreateGruppenFrom(IList<LabelKey> containerGruppen)
    {
        // Keeps the container's order; duplicate LabelKeys become separate duplicate models.
        return containerGruppen.Select(x => new EditTicketGruppeModel(x)).ToList();
    }
}
