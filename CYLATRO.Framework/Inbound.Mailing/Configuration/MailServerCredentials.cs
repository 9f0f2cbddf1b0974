/*
 * Holds the user name and password that a mailbox logs in with; both are set once at construction.
 */
namespace CYLATRO.Inbound.Mailing.Configuration
{
    public sealed class MailServerCredentials
    {
        public MailServerCredentials(string username, string password)
        {
            Username = username;
            Password = password;
        }

        public string Username { get; }

        public string Password { get; }
    }
}
