using System.Text.RegularExpressions;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    public enum MessageValidationError
    {
        TooLong,
        NoTicketNumber,
    }

    public sealed class MessageValidationResult
    {
        public MessageValidationResult(IReadOnlyList<MessageValidationError> errors)
        {
            Errors = errors;
        }

        public IReadOnlyList<MessageValidationError> Errors { get; }

        public bool Success => Errors.Count == 0;
    }

    /// <summary>
    /// Subject of an outgoing message: the user's text followed by the ticket number as "[#number]", by which
    /// replies are filed under their ticket.
    /// </summary>
    public sealed class MessageSubject
    {
        public const int MaxLength = 1000;
        private static readonly Regex TicketNumberPattern = new Regex(@"\[#(?<nummer>[^\]\s]+)\]", RegexOptions.Compiled);

        private MessageSubject(string userInputSubject, string ticketNumber)
        {
            UserInputSubject = userInputSubject;
            TicketNumber = ticketNumber;
        }

        /// <summary>The subject without the ticket number.</summary>
        public string UserInputSubject { get; }

        public string TicketNumber { get; }

        public override string ToString() =>
            string.IsNullOrEmpty(UserInputSubject) ? Tag(TicketNumber) : $"{UserInputSubject} {Tag(TicketNumber)}";

        /// <summary>The subject with the ticket's number; a number already in the text is not repeated.</summary>
        public static MessageSubject GetValidMessageSubject(string subject, string ticketNumber)
        {
            var text = (subject ?? string.Empty).Replace(Tag(ticketNumber), string.Empty).Trim();
            return new MessageSubject(text, ticketNumber);
        }

        public static MessageValidationResult ValidateMessageSubject(string subject, string ticketNumber)
        {
            var errors = new List<MessageValidationError>();
            if (!(subject ?? string.Empty).Contains(Tag(ticketNumber), StringComparison.Ordinal))
            {
                errors.Add(MessageValidationError.NoTicketNumber);
            }

            if ((subject ?? string.Empty).Length > MaxLength)
            {
                errors.Add(MessageValidationError.TooLong);
            }

            return new MessageValidationResult(errors);
        }

        /// <summary>The ticket number a received subject names, or null.</summary>
        public static string FindTicketNumber(string subject)
        {
            var match = TicketNumberPattern.Match(subject ?? string.Empty);
            return match.Success ? match.Groups["nummer"].Value : null;
        }

        private static string Tag(string ticketNumber) => $"[#{ticketNumber}]";
    }
}
