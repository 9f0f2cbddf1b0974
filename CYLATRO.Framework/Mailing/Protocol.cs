namespace CYLATRO.Mailing
{
    /// <summary>Protocol of a mailbox (receiving: IMAP, POP3; sending: SMTP).</summary>
    public enum Protocol
    {
        None = 0,
        Imap = 1,
        Pop3 = 2,
        Smtp = 3,
        File = 4,
    }
}
