/*
 * Carries one stored ticket into the edit dialog: its key, number, groups, assignee, status,
 * priority, reminder, the linked customer and supplier, its first and newest message, a message
 * count and switches for which parts may be edited. Nested containers hold the customer, the
 * supplier, the newest incoming message and the first message with its attachments and their file
 * contents. Every member is a plain settable property with no logic, so the code that fills the
 * container decides what each one holds. Only the group list and the attachment collection start
 * as empty lists instead of null.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.AnhangWhitelist;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.CreateTicketFromDialog
{
    /// <summary>A stored ticket as the edit dialog loads it (see <see cref="CreateTicketFromDialogService.GetEditDialogData"/>).</summary>
    public sealed class EditTicketDialogDataContainer
    {
        public TicketKey Key { get; set; }

        /// <summary>The ticket number.</summary>
        public string UniqueId { get; set; }

        /// <summary>
        /// Starts as an empty list, so code that reads it can enumerate it without a null check
        /// unless a caller sets it to null.
        /// </summary>
        public IList<LabelKey> Gruppen { get; set; } = new List<LabelKey>();

        /// <summary>The assignee; null when nobody is assigned.</summary>
        public BenutzerKey Agent { get; set; }

        public StatusKey Status { get; set; }

        public TicketPriority Priority { get; set; }

        /// <summary>
        /// Nullable, so a ticket can come without any reminder date.
        /// </summary>
        public DateTime? Reminderdate { get; set; }

        /// <summary>
        /// Customer and supplier are separate properties; the container itself does not require
        /// either of them to be set.
        /// </summary>
        public KundeDataContainer Kunde { get; set; }

        public LieferantDataContainer Lieferant { get; set; }

        public ErsteNachrichtDataContainer InitialMessage { get; set; }

        /// <summary>The newest incoming message (for a ticket without one, its newest message); null when it has none.</summary>
        public NeuesteEingehendeNachrichtDataContainer NewestMessage { get; set; }

        public int MessagesCount { get; set; }

        /// <summary>Created by a user in the dialog, not from a mail.</summary>
        public bool IsUserCreated { get; set; }

        /// <summary>
        /// These three switches are independent, so attachments, content and subject can each be
        /// locked or editable on their own.
        /// </summary>
        public bool AreAttachmentsEditable { get; set; }

        public bool IsContentEditable { get; set; }

        public bool IsSubjectEditable { get; set; }

        public sealed class KundeDataContainer
        {
            public KundeKey Key { get; set; }

            public string Firstname { get; set; }

            public string Lastname { get; set; }

            public string Telephone { get; set; }

            public Company Company { get; set; }

            public string Nummer { get; set; }

            public string StandardRechnungsMailadresse { get; set; }
        }

        public sealed class LieferantDataContainer
        {
            public LieferantKey Key { get; set; }

            public string Firstname { get; set; }

            public string Lastname { get; set; }

            public string Telephone { get; set; }

            public string Mailadress { get; set; }

            public Company Company { get; set; }

            public string Nummer { get; set; }
        }

        public sealed class NeuesteEingehendeNachrichtDataContainer
        {
            public TicketItemKey Key { get; set; }

            /// <summary>The address a reply goes to.</summary>
            public string AbsenderAntwortkanal { get; set; }

            public bool IsFromTrustedAbsender { get; set; }

            public bool EingebetteteBilderAnzeigen { get; set; }
        }

        public sealed class ErsteNachrichtDataContainer
        {
            public TicketItemKey Key { get; set; }

            /// <summary>The subject as stored (may still hold the ticket number).</summary>
            public string Subject { get; set; }

            public string HtmlContent { get; set; }

            /// <summary>
            /// Starts empty, so a first message without attachments gives an empty collection
            /// rather than null.
            /// </summary>
            public ICollection<NachrichtAnhangDataContainer> Attachments { get; set; } = new List<NachrichtAnhangDataContainer>();

            public sealed class NachrichtAnhangDataContainer
            {
                public NachrichtAnhangKey AttachmentKey { get; set; }

                /// <summary>
                /// Both a release status and a separate released flag are carried; nothing here
                /// derives one from the other.
                /// </summary>
                public FreigabeStatus FreigabeStatus { get; set; }

                public bool IstFreigegeben { get; set; }

                public AnhangContentDataContainer File { get; set; }

                public sealed class AnhangContentDataContainer
                {
                    public DateiKey Key { get; set; }

                    public string Name { get; set; }

                    public string Extension { get; set; }

                    public string Hash { get; set; }

                    /// <summary>
                    /// The raw file bytes travel inside the container, so loading a ticket keeps
                    /// every attachment of the first message in memory.
                    /// </summary>
                    public byte[] Contents { get; set; }

                    public int FileSize { get; set; }
                }
            }
        }
    }
}
