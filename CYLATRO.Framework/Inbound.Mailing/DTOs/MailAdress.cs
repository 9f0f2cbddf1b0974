/*
 * Holds one mail address and its display name, as read from the address headers of a received
 * mail.
 */
namespace CYLATRO.Inbound.Mailing.DTOs
{
    public sealed class MailAdress
    {
        public MailAdress(string emailAdress, string name)
        {
            EmailAdress = emailAdress;
            Name = name;
        }

        public string EmailAdress { get; }

        public string Name { get; }
    }
}
