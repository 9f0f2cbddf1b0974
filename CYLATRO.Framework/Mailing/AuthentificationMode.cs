namespace CYLATRO.Mailing
{
    /// <summary>How a mailbox logs in at its server: user name and password, or an OAuth token of its provider.</summary>
    public enum AuthentificationMode
    {
        EmailAndPassword = 0,
        Oauth = 1,
    }
}
