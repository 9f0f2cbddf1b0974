/*
 * Holds the editable state of one ticket: its key, its labels in Gruppen, the agent, status,
 * priority, Kunde, Lieferant, reminder and target dates, plus the initial message and the newest
 * incoming message. The setter methods each replace one value. The initial-message methods forward
 * to the wrapped EditTicketErsteNachrichtModel. Gruppen is a change-tracked collection, and
 * callers read its change set after editing. CreateOrEditTicketModelMapper builds the instances,
 * either for a new ticket or from stored ticket data.
 */
using System;
using System.Collections.Generic;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Shared.ChangeTracking;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;

internal class CreateOrEditTicketModel
{
    /// <summary>
    /// Readable only through GetLatestIncomingMessage, and no member replaces it after
    /// construction; for existing tickets the mapper may pass null here.
    /// </summary>
    private readonly EditTicketNeuesteEingegangeneNachrichtModel _newestIncomingMessage;
    /// <summary>
    /// The attachment, subject and HTML members below all dereference this field, so they rely on
    /// it being non-null; every mapper factory passes a newly built instance.
    /// </summary>
    private readonly EditTicketErsteNachrichtModel _initialMessage;

    internal CreateOrEditTicketModel(
        TicketKey key,
        IList<EditTicketGruppeModel> gruppen,
        EditTicketAgentModel agentModel,
        EditTicketStatusModel status,
        TicketPriority priority,
        EditTicketNeuesteEingegangeneNachrichtModel newestIncomingMessage,
        EditTicketLieferant lieferant,
        EditTicketKunde kunde,
        int messagesCount,
        bool isUserCreated,
        EditTicketErsteNachrichtModel initialMessage,
        bool areAttachmentsEditable,
        bool isContentEditable,
        bool isSubjectEditable,
        string uniqueId,
        DateTime? reminderDate)
    {
        Key = key;
        AgentModel = agentModel;
        Status = status;
        Priority = priority;
        _newestIncomingMessage = newestIncomingMessage;
        Lieferant = lieferant;
        Kunde = kunde;
        MessagesCount = messagesCount;
        IsUserCreated = isUserCreated;
        _initialMessage = initialMessage;
        AreAttachmentsEditable = areAttachmentsEditable;
        IsContentEditable = isContentEditable;
        IsSubjectEditable = isSubjectEditable;
        ReminderDate = reminderDate;
        UniqueId = uniqueId;
        // The caller's list becomes the initial contents of a new ChangeTrackingCollection; later
        // edits go through this collection, not the list that was passed in.
        Gruppen = new ChangeTrackingCollection<EditTicketGruppeModel>(gruppen);
    }

    internal TicketKey Key { get; }
    /// <summary>
    /// Get-only, so SetGruppen edits this one instance in place and GetGruppenChangeSet always asks
    /// the same collection that the edits went through.
    /// </summary>
    internal ChangeTrackingCollection<EditTicketGruppeModel> Gruppen { get; }
    internal EditTicketAgentModel AgentModel { get; private set; }
    internal EditTicketStatusModel Status { get; private set; }
    internal TicketPriority Priority { get; private set; }
    internal EditTicketKunde Kunde { get; private set; }
    internal EditTicketLieferant Lieferant { get; private set; }
    internal int MessagesCount { get; }
    internal bool IsUserCreated { get; }
    internal bool AreAttachmentsEditable { get; }
    internal bool IsContentEditable { get; }
    internal DateTime? ReminderDate { get; private set; }
    /// <summary>
    /// Not a constructor parameter: it stays null until SetTargetDate is called, unlike
    /// ReminderDate, which the constructor fills.
    /// </summary>
    internal DateTime? TargetDate { get; private set; }
    internal bool IsSubjectEditable { get; }
    internal string UniqueId { get; }

    internal EditTicketNeuesteEingegangeneNachrichtModel GetLatestIncomingMessage()
    {
        return _newestIncomingMessage;
    }

    /// <summary>
    /// Kunde is null when the model was built without one (the service-desk factory, or stored data
    /// with no Kunde) or after RemoveCustomer.
    /// </summary>
    internal bool HasCustomer()
    {
        return Kunde != null;
    }

    internal bool HasLieferant()
    {
        return Lieferant != null;
    }

    internal IEnumerable<EditTicketMessageAttachment> GetAttachmentsOfInitialMessage()
    {
        return GetInitialMessage().Attachments;
    }

    internal EditTicketErsteNachrichtModel GetInitialMessage()
    {
        return _initialMessage;
    }

    internal void RemoveAttachmentFromInitialMessage(EditTicketMessageAttachment attachment)
    {
        _initialMessage.RemoveAttachment(attachment);
    }

    internal void AddAttachmentsToInitialMessage(IEnumerable<EditTicketMessageAttachment> attachment)
    {
        _initialMessage.AddAttachment(attachment);
    }

    /// <summary>
    /// Replaces the contents with Clear followed by AddRange on the same tracked collection; e.g.
    /// going from labels {A,B} to {B,C} is applied as a clear and then adding B and C, and an empty
    /// newItems leaves Gruppen empty.
    /// </summary>
    internal void SetGruppen(List<EditTicketGruppeModel> newItems)
    {
        Gruppen.Clear();
        Gruppen.AddRange(newItems);
    }

    internal string GetHtmlContent()
    {
        return _initialMessage.HtmlContent;
    }

    internal string GetUserSubjectFromInitialMessage()
    {
        return _initialMessage.Subject.UserInputSubject;
    }

    /// <summary>
    /// After this, HasCustomer returns false until SetKunde supplies a new value.
    /// </summary>
    internal void RemoveCustomer()
    {
        Kunde = null;
    }

    internal void RemoveLieferant()
    {
        Lieferant = null;
    }

    internal void SetHtmlContent(string value)
    {
        _initialMessage.SetHtmlContent(value);
    }

    internal void SetStatus(EditTicketStatusModel status)
    {
        Status = status;
    }

    internal void SetPriority(TicketPriority priority)
    {
        Priority = priority;
    }

    internal void SetAgent(EditTicketAgentModel agent)
    {
        AgentModel = agent;
    }

    internal void SetReminderDate(DateTime? value)
    {
        ReminderDate = value;
    }

    internal void SetKunde(EditTicketKunde kunde)
    {
        Kunde = kunde;
    }

    internal void SetLieferant(EditTicketLieferant lieferant)
    {
        Lieferant = lieferant;
    }

    internal void SetTargetDate(DateTime? value)
    {
        TargetDate = value;
    }

    /// <summary>
    /// Asks the same Gruppen instance that SetGruppen edits, so the result covers all label edits
    /// made through this model.
    /// </summary>
    internal IChangeSet<EditTicketGruppeModel> GetGruppenChangeSet()
    {
        return Gruppen.GetChangeSet();
    }
}
