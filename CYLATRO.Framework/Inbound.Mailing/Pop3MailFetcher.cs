/*
 * Tracks which POP3 mails have already been processed (by UID) and which are waiting.
 * LoadNewMessageIds lists the server's UIDs and queues the unknown ones, newest first. Callers
 * take batches with GetRelevantMailIds and filter them with MatchesCriteria; LoadMail then removes
 * each loaded UID from the queue. The register of known UIDs is filled from outside and only grows
 * here.
 */
using CYLATRO.Inbound.Mailing.DTOs;
using Limilabs.Client.POP3;

namespace CYLATRO.Inbound.Mailing
{
    public sealed class Pop3MailFetcher : IPop3MailFetcher
    {
        private HashSet<string> _knownMailUids;
        private readonly List<string> _uncheckedMails = new List<string>();

        public bool IsKnownMailUidsRegisterFilled() => _knownMailUids != null;

        /// <summary>
        /// Copies the set, so later changes to the caller's set do not reach the register.
        /// </summary>
        public void InitializeKnownMailUids(HashSet<string> knownMailUids) => _knownMailUids = new HashSet<string>(knownMailUids);

        public void AddToKnownMailIdsRegister(List<string> mailUids)
        {
            // Adding before initialization creates the register, after which
            // IsKnownMailUidsRegisterFilled reports true.
            _knownMailUids ??= new HashSet<string>();
            _knownMailUids.UnionWith(mailUids);
        }

        /// <summary>
        /// Returns every UID on the server and marks those not yet known as unchecked, newest (last listed) first.
        /// </summary>
        public List<string> LoadNewMessageIds(Pop3 pop3)
        {
            var all = pop3.GetAll();
            _uncheckedMails.Clear();
            // Until the register exists, every UID counts as new. Example: if the server lists a,
            // b, c and a is known, the queue becomes c, b.
            _uncheckedMails.AddRange(all.Where(uid => _knownMailUids == null || !_knownMailUids.Contains(uid)).Reverse());
            return all;
        }

        public bool HasUncheckedMails() => _uncheckedMails.Count > 0;

        public int GetNumberOfUncheckedMails() => _uncheckedMails.Count;

        public List<string> GetAllRelevantMailIds() => _uncheckedMails.ToList();

        /// <summary>The next <paramref name="count"/> unchecked UIDs; they stay unchecked until loaded.</summary>
        public List<string> GetRelevantMailIds(int count) => _uncheckedMails.Take(Math.Max(1, count)).ToList();

        public void ClearUncheckedMails() => _uncheckedMails.Clear();

        /// <summary>True when the mail was sent within the last <paramref name="maxAgeOfMailInDays"/> days (0: any age).</summary>
        public bool MatchesCriteria(Pop3 pop3, string uid, int maxAgeOfMailInDays)
        {
            // Zero or a negative value skips the header download and accepts the mail.
            if (maxAgeOfMailInDays <= 0)
            {
                return true;
            }

            var header = LoadMailHeader(pop3, uid);
            // A mail without a parsable Date header gets the current time as its sent date, so it
            // passes this check.
            return header.SentDate >= DateTime.Now.AddDays(-maxAgeOfMailInDays);
        }

        public InboundEmail LoadMail(Pop3 pop3, string uid)
        {
            // The UID is removed before the download, so a failed fetch still leaves it out of the
            // queue.
            _uncheckedMails.Remove(uid);
            return InboundEmailReader.Read(uid, pop3.GetMessageByUID(uid));
        }

        public InboundEmail LoadMailHeader(Pop3 pop3, string uid) => InboundEmailReader.ReadHeader(uid, pop3.GetHeadersByUID(uid));

        public void DeleteMailsOnServer(Pop3 pop3, HashSet<string> uids)
        {
            foreach (var uid in uids)
            {
                // Each UID is only marked for deletion; the server removes the mails when the
                // session is closed.
                pop3.DeleteMessageByUID(uid);
            }
        }
    }
}
