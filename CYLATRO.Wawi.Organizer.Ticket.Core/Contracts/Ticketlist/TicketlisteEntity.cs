/*
 * A ticket list row that bound views can watch through INotifyPropertyChanged. The loader fills
 * the plain auto-properties, and assigning them directly raises no event. Each Set* method assigns
 * one field, or a group of related fields, and then raises PropertyChanged once per property name
 * through OnPropertiesChanged, in the order the names are passed. MarkSeen and MarkUnseen are
 * short forms of SetHasUnseenChanges with a fixed value.
 */
using System.ComponentModel;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist
{
    /// <summary>
    /// One row of the ticket list, read from the view Ticketsystem.vTicketliste (one row per ticket and user, see
    /// <see cref="NachrichtGelesenNutzer"/>). The Set* methods change a loaded row in place after a change was saved,
    /// so the list shows it without reloading.
    /// </summary>
    public class TicketlisteEntity : INotifyPropertyChanged
    {
        /// <summary>
        /// Only the Set* and Mark* methods raise this, never the property setters, so code that
        /// changes a shown row must go through them or the view stays stale.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Database key of the ticket; TicketId holds the number users see.
        /// </summary>
        public int TicketKey { get; set; }

        /// <summary>The ticket number.</summary>
        public string TicketId { get; set; }

        public string Title { get; set; }

        /// <summary>Plain text of the newest message.</summary>
        public string? Content { get; set; }

        /// <summary>
        /// Nullable because a ticket may have no status; SetStatus writes null here when it is
        /// given a null key.
        /// </summary>
        public int? TicketStatusKey { get; set; }

        public string? TicketStatusName { get; set; }

        public TicketPriority TicketPriority { get; set; }

        /// <summary>
        /// Null when no user is assigned; SetAgent changes it together with AssigneeFullName.
        /// </summary>
        public int? AssigneeKey { get; set; }

        public string? AssigneeFullName { get; set; }

        /// <summary>
        /// Customer and supplier are nullable independently of each other; SetCustomer and
        /// SetLieferant each replace key, name and number together.
        /// </summary>
        public int? CustomerKey { get; set; }

        public string CustomerName { get; set; }

        public string? Kundennummer { get; set; }

        public int? LieferantKey { get; set; }

        public string? LieferantName { get; set; }

        public string? Lieferantennummer { get; set; }

        public int MessageCount { get; set; }

        public MessageDirection LastMessageDirection { get; set; }

        public DateTime DatumNeuesteNachricht { get; set; }

        public DateTime Erstelldatum { get; set; }

        /// <summary>
        /// Null when the ticket has no reminder.
        /// </summary>
        public DateTime? ReminderDate { get; set; }

        public bool IsInPaperbin { get; set; }

        /// <summary>The user this row's read state belongs to.</summary>
        public int NachrichtGelesenNutzer { get; set; }

        /// <summary>
        /// Change it through SetHasUnseenChanges, MarkSeen or MarkUnseen so listeners are told.
        /// </summary>
        public bool HasUnseenChanges { get; set; }

        /// <summary>
        /// Starts as an empty list, so a row without groups needs no null check.
        /// </summary>
        public ICollection<TicketGruppenEntity> Gruppen { get; set; } = new List<TicketGruppenEntity>();

        /// <summary>
        /// A null key clears the assignee; events fire for the key first, then the name.
        /// </summary>
        public void SetAgent(int? benutzerKey, string name)
        {
            AssigneeKey = benutzerKey;
            AssigneeFullName = name;
            OnPropertiesChanged(nameof(AssigneeKey), nameof(AssigneeFullName));
        }

        /// <summary>
        /// The null-conditional access turns a null statusKey into a null TicketStatusKey instead
        /// of throwing, so the row then shows no status key.
        /// </summary>
        public void SetStatus(StatusKey statusKey, string statusName)
        {
            TicketStatusKey = statusKey?.Identifier;
            TicketStatusName = statusName;
            OnPropertiesChanged(nameof(TicketStatusKey), nameof(TicketStatusName));
        }

        public void SetPriority(TicketPriority priority)
        {
            TicketPriority = priority;
            OnPropertiesChanged(nameof(TicketPriority));
        }

        /// <summary>
        /// Pass null and empty values to detach the customer; three events follow, one per field.
        /// </summary>
        public void SetCustomer(int? kundeKey, string name, string nummer)
        {
            CustomerKey = kundeKey;
            CustomerName = name;
            Kundennummer = nummer;
            OnPropertiesChanged(nameof(CustomerKey), nameof(CustomerName), nameof(Kundennummer));
        }

        /// <summary>
        /// Same pattern as SetCustomer for the supplier fields.
        /// </summary>
        public void SetLieferant(int? lieferantKey, string name, string nummer)
        {
            LieferantKey = lieferantKey;
            LieferantName = name;
            Lieferantennummer = nummer;
            OnPropertiesChanged(nameof(LieferantKey), nameof(LieferantName), nameof(Lieferantennummer));
        }

        public void SetContent(string content)
        {
            Content = content;
            OnPropertiesChanged(nameof(Content));
        }

        public void SetTitle(string title)
        {
            Title = title;
            OnPropertiesChanged(nameof(Title));
        }

        public void SetHasUnseenChanges(bool hasUnseenChanges)
        {
            HasUnseenChanges = hasUnseenChanges;
            OnPropertiesChanged(nameof(HasUnseenChanges));
        }

        /// <summary>
        /// Only stores the count the caller passes; nothing here counts messages.
        /// </summary>
        public void SetMessageCount(int messageCount)
        {
            MessageCount = messageCount;
            OnPropertiesChanged(nameof(MessageCount));
        }

        public void SetMessageDirection(MessageDirection direction)
        {
            LastMessageDirection = direction;
            OnPropertiesChanged(nameof(LastMessageDirection));
        }

        /// <summary>Shows the date of the ticket's newest message.</summary>
        public void SetLetztesDatum(DateTime date)
        {
            // Raises one event for the newest-message date only.
            DatumNeuesteNachricht = date;
            OnPropertiesChanged(nameof(DatumNeuesteNachricht));
        }

        /// <summary>
        /// Same as SetHasUnseenChanges(false), which still raises the event even if the flag was
        /// already false.
        /// </summary>
        public void MarkSeen() => SetHasUnseenChanges(false);

        public void MarkUnseen() => SetHasUnseenChanges(true);

        /// <summary>
        /// The params array lets each setter name any number of properties; one
        /// PropertyChangedEventArgs is built per name.
        /// </summary>
        private void OnPropertiesChanged(params string[] propertyNames)
        {
            foreach (var propertyName in propertyNames)
            {
                // The null-conditional call does nothing when no listener is attached.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
