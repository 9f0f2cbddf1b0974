using CYLATRO.Inbound.Mailing.DTOs;
using Limilabs.Client.IMAP;

namespace CYLATRO.Inbound.Mailing
{
    /// <summary>
    /// Reads an IMAP inbox from a starting UID on: <see cref="LoadMatchingMails"/> queues the UIDs to fetch, taking
    /// them from the queue moves the starting point past them.
    /// </summary>
    public interface IImapMailFetcher
    {
        void SetStartingPoint(long? uid);

        long? GetCurrentStartingPoint();

        List<long> GetAllUidsInInbox(Imap imap);

        List<long> LoadMatchingMails(Imap imap, bool geleseneNachrichtenAbholen, int maxAgeOfMailInDays);

        bool HasUncheckedMails();

        List<long> TakeUncheckedMailsFromQueue(int count);

        InboundEmail GetMailFromId(Imap imap, long uid);

        InboundEmail GetMailHeaderFromId(Imap imap, long uid);

        void MoveMailsToPaperbin(Imap imap, HashSet<long> uids, FolderInfo paperbin);

        void DeleteMailsOnServer(Imap imap, HashSet<long> uids);
    }
}
