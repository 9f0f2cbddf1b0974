using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Mailing;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Repository
{
    /// <summary>A mail that could be read only as far as its header, so no ticket was made of it.</summary>
    public sealed class UnconvertableEmail
    {
        public UnconvertableEmail(string from, string subject, DateTime receiveDate, EmailUid uid)
        {
            From = from;
            Subject = subject;
            ReceiveDate = receiveDate;
            Uid = uid;
        }

        public string From { get; }

        public string Subject { get; }

        public DateTime ReceiveDate { get; }

        public EmailUid Uid { get; }
    }

    /// <summary>A mail that should have opened a new ticket but could not be saved.</summary>
    public sealed class NotPersistedTicket
    {
        public NotPersistedTicket(EmailUid uid, Exception error, Email email = null)
        {
            Uid = uid;
            Error = error;
            Ticket = new NotPersistedMailTicket(new NotPersistedMail(email));
        }

        public EmailUid Uid { get; }

        public Exception Error { get; }

        /// <summary>The mail, for the report of unsaved mails.</summary>
        public NotPersistedMailTicket Ticket { get; }

        public override bool Equals(object obj) => obj is NotPersistedTicket other && Equals(other.Uid, Uid);

        public override int GetHashCode() => Uid?.GetHashCode() ?? 0;
    }

    /// <summary>A mail that should have been added to an existing ticket but could not be saved.</summary>
    public sealed class NotPersistedMessage
    {
        public NotPersistedMessage(EmailUid uid, Exception error, Email email = null)
        {
            Uid = uid;
            Error = error;
            Message = new NotPersistedMail(email);
        }

        public EmailUid Uid { get; }

        public Exception Error { get; }

        /// <summary>The mail, for the report of unsaved mails.</summary>
        public NotPersistedMail Message { get; }

        public override bool Equals(object obj) => obj is NotPersistedMessage other && Equals(other.Uid, Uid);

        public override int GetHashCode() => Uid?.GetHashCode() ?? 0;
    }
}
