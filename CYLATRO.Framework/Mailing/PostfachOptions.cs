namespace CYLATRO.Mailing
{
    /// <summary>Account data of an outgoing (SMTP) mailbox: server, login or OAuth access token, sender address.</summary>
    public sealed class PostfachOptions
    {
        public PostfachOptions(string username, string password, int port, VerschluesselungsTyp verschluesselungsTyp,
            string serveradresse, string emailAdresse, TimeSpan timeout = default)
        {
            Username = username;
            Password = password;
            Port = port;
            VerschluesselungsTyp = verschluesselungsTyp;
            Serveradresse = serveradresse;
            EmailAdresse = emailAdresse;
            Timeout = timeout;
        }

        /// <summary>An OAuth mailbox: the login is the mail address with the access token the provider hands out.</summary>
        public PostfachOptions(string emailAdresse, string serveradresse, int port, VerschluesselungsTyp verschluesselungsTyp,
            Func<Task<string>> accessTokenProvider, TimeSpan timeout = default)
            : this(emailAdresse, null, port, verschluesselungsTyp, serveradresse, emailAdresse, timeout)
        {
            AccessTokenProvider = accessTokenProvider;
        }

        public string Username { get; }

        public string Password { get; }

        public int Port { get; }

        public VerschluesselungsTyp VerschluesselungsTyp { get; }

        public string Serveradresse { get; }

        public string EmailAdresse { get; }

        public TimeSpan Timeout { get; }

        public Func<Task<string>> AccessTokenProvider { get; }
    }
}
