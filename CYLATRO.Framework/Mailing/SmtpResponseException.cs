namespace CYLATRO.Mailing
{
    /// <summary>The SMTP server refused a step (login, sender, recipient or the message).</summary>
    public class SmtpResponseException : Exception
    {
        public SmtpResponseException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}
