using CYLATRO.Inbound.Mailing.DTOs;
using Limilabs.Client.POP3;

namespace CYLATRO.Inbound.Mailing
{
    /// <summary>
    /// Reads a POP3 mailbox: the UIDs not in the register of known mails are the unchecked ones (newest first);
    /// loading a mail checks it off.
    /// </summary>
    public interface IPop3MailFetcher
    {
        bool IsKnownMailUidsRegisterFilled();

        void InitializeKnownMailUids(HashSet<string> knownMailUids);

        void AddToKnownMailIdsRegister(List<string> mailUids);

        List<string> LoadNewMessageIds(Pop3 pop3);

        bool HasUncheckedMails();

        int GetNumberOfUncheckedMails();

        List<string> GetAllRelevantMailIds();

        List<string> GetRelevantMailIds(int count);

        void ClearUncheckedMails();

        bool MatchesCriteria(Pop3 pop3, string uid, int maxAgeOfMailInDays);

        InboundEmail LoadMail(Pop3 pop3, string uid);

        InboundEmail LoadMailHeader(Pop3 pop3, string uid);

        void DeleteMailsOnServer(Pop3 pop3, HashSet<string> uids);
    }
}
