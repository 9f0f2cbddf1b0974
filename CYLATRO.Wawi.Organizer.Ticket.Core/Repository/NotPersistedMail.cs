/*
 * Holds the subject, dates, sender and reply address of a fetched mail that was not saved, copied
 * once from the Email when the object is built.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.TicketMessage;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Repository
{
    /// <summary>A fetched mail that could not be saved, as the list's status reports and exports it.</summary>
    public sealed class NotPersistedMail : ITicketMessage
    {
        /// <summary>
        /// A null email is accepted: the subject becomes empty, both dates become DateTime.MinValue
        /// and the sender is null.
        /// </summary>
        public NotPersistedMail(Email email)
        {
            SubjectText = email?.Subject ?? string.Empty;
            ReceiveDate = email?.ReceiveDate ?? DateTime.MinValue;
            SentDate = email?.SentDate ?? DateTime.MinValue;
            Absender = email?.From;
            // A reply channel is built only for a non-empty response address, with a new
            // AntwortkanalKey and Availability.None. Otherwise AbsenderAntwortkanal and the
            // response address stay null.
            AbsenderAntwortkanal = string.IsNullOrEmpty(email?.ResponseAddress)
                ? null
                : new ResponseChannel(new AntwortkanalKey(), OutputChannelType.Email, email.ResponseAddress, Availability.None);
        }

        public string SubjectText { get; }

        public DateTime ReceiveDate { get; }

        public DateTime SentDate { get; }

        public string Absender { get; }

        public ResponseChannel AbsenderAntwortkanal { get; }

        public string AbsenderAntwortkanalResponseAddress => AbsenderAntwortkanal?.ResponseAddress;
    }
}
