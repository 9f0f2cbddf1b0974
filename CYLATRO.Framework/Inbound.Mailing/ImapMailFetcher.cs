/*
 * Keeps the state for reading one IMAP inbox in batches: a starting UID and a queue of matching
 * UIDs. LoadMatchingMails searches the inbox and refills the queue in ascending UID order.
 * TakeUncheckedMailsFromQueue hands out batches and moves the starting point up to the highest UID
 * taken, so the next search skips mail already handed out. Reading, moving and deleting mail all
 * work by UID on an already open session.
 */
using System.Globalization;
using CYLATRO.Inbound.Mailing.DTOs;
using Limilabs.Client.IMAP;

namespace CYLATRO.Inbound.Mailing
{
    public sealed class ImapMailFetcher : IImapMailFetcher
    {
        private readonly Queue<long> _uncheckedMails = new Queue<long>();
        private long? _startingPoint;

        public void SetStartingPoint(long? uid) => _startingPoint = uid;

        public long? GetCurrentStartingPoint() => _startingPoint;

        public List<long> GetAllUidsInInbox(Imap imap)
        {
            imap.SelectInbox();
            return imap.Search(Flag.All);
        }

        /// <summary>
        /// Queues the inbox's UIDs after the starting point, only unread ones unless read mail is fetched too, and only
        /// those received within the last <paramref name="maxAgeOfMailInDays"/> days (0: any age); lowest UID first.
        /// </summary>
        public List<long> LoadMatchingMails(Imap imap, bool geleseneNachrichtenAbholen, int maxAgeOfMailInDays)
        {
            var criteria = new List<Expression> { Expression.HasFlag(geleseneNachrichtenAbholen ? Flag.All : Flag.Unseen) };
            if (_startingPoint.HasValue)
            {
                // The range asks for UIDs from one past the starting point. The Where below still
                // keeps only UIDs above it, whatever the server's range search returns.
                criteria.Add(Expression.UID(Limilabs.Client.IMAP.Range.From(_startingPoint.Value + 1)));
            }

            if (maxAgeOfMailInDays > 0)
            {
                // Example: with 7 days, the cutoff is today's date minus 7 days at midnight, so
                // mail from that whole day onward matches.
                criteria.Add(Expression.Since(DateTime.Today.AddDays(-maxAgeOfMailInDays)));
            }

            imap.SelectInbox();
            var uids = imap.Search(Expression.And(criteria.ToArray()))
                .Where(uid => !_startingPoint.HasValue || uid > _startingPoint.Value)
                .OrderBy(uid => uid)
                .ToList();
            // The queue is replaced, not extended, so UIDs still queued from an earlier search are
            // dropped.
            _uncheckedMails.Clear();
            uids.ForEach(_uncheckedMails.Enqueue);
            return uids;
        }

        public bool HasUncheckedMails() => _uncheckedMails.Count > 0;

        public List<long> TakeUncheckedMailsFromQueue(int count)
        {
            var taken = new List<long>();
            // A count of zero or less still takes one UID; the loop stops early when the queue
            // runs dry.
            while (taken.Count < Math.Max(1, count) && _uncheckedMails.Count > 0)
            {
                taken.Add(_uncheckedMails.Dequeue());
            }

            if (taken.Count > 0)
            {
                // Example: starting point 40 and taken UIDs 41 and 42 give a new starting point of
                // 42. With no earlier point, the ?? 0 makes the highest taken UID win.
                _startingPoint = Math.Max(_startingPoint ?? 0, taken.Max());
            }

            return taken;
        }

        public InboundEmail GetMailFromId(Imap imap, long uid) =>
            InboundEmailReader.Read(uid.ToString(CultureInfo.InvariantCulture), imap.GetMessageByUID(uid));

        public InboundEmail GetMailHeaderFromId(Imap imap, long uid) =>
            InboundEmailReader.ReadHeader(uid.ToString(CultureInfo.InvariantCulture), imap.GetHeadersByUID(uid));

        public void MoveMailsToPaperbin(Imap imap, HashSet<long> uids, FolderInfo paperbin)
        {
            if (uids.Count == 0)
            {
                return;
            }

            // An empty set returns before this check, so a missing trash folder only fails when
            // there is something to move.
            if (paperbin == null)
            {
                throw new InvalidOperationException("Das Postfach hat keinen Papierkorb.");
            }

            imap.MoveByUID(uids.ToList(), paperbin);
        }

        public void DeleteMailsOnServer(Imap imap, HashSet<long> uids) => imap.DeleteMessageByUID(uids.ToList());
    }
}
