using System.Globalization;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication
{
    /// <summary>
    /// The server's id of a fetched mail, kept so a mail is not turned into a ticket twice: IMAP UIDs are numbers,
    /// POP3 UIDs (UIDL) are text. Both are stored as text.
    /// </summary>
    public abstract class EmailUid : IEquatable<EmailUid>
    {
        protected EmailUid(string value)
        {
            Value = value ?? string.Empty;
        }

        /// <summary>The id as stored.</summary>
        public string Value { get; }

        public long ImapUid => long.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var uid) ? uid : 0L;

        public string Pop3Uid => Value;

        public bool Equals(EmailUid other) => other is not null && other.GetType() == GetType() && other.Value == Value;

        public override bool Equals(object obj) => Equals(obj as EmailUid);

        public override int GetHashCode() => HashCode.Combine(GetType(), Value);

        public override string ToString() => Value;

        /// <summary>The stored form back as the uid of the mailbox's protocol.</summary>
        public static EmailUid FromStored(CYLATRO.Mailing.Protocol protocol, string value) =>
            protocol == CYLATRO.Mailing.Protocol.Pop3 ? new Pop3EmailUid(value) : new ImapEmailUid(long.Parse(value, CultureInfo.InvariantCulture));
    }

    public sealed class ImapEmailUid : EmailUid
    {
        public ImapEmailUid(long uid) : base(uid.ToString(CultureInfo.InvariantCulture))
        {
        }
    }

    public sealed class Pop3EmailUid : EmailUid
    {
        public Pop3EmailUid(string uid) : base(uid)
        {
        }
    }
}
