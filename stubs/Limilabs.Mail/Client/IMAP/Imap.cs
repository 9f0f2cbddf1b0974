// Stand-in for the Limilabs Mail.dll IMAP client (not served): the members the program calls, handed on to MailKit.
using System.IO;
using Limilabs.Client;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Search;

namespace Limilabs.Client.IMAP
{
    public sealed class Imap : ClientBase
    {
        public Imap() : base(new ImapClient())
        {
        }

        private new ImapClient Client => (ImapClient)base.Client;

        public List<FolderInfo> GetFolders() => Run(() =>
        {
            EnsureGreeted();
            var personal = Client.GetFolder(Client.PersonalNamespaces[0]);
            var result = new List<FolderInfo> { new FolderInfo(Client.Inbox.FullName, Client.Inbox.Attributes) };
            foreach (var folder in personal.GetSubfolders(false))
            {
                if (folder.FullName != Client.Inbox.FullName)
                {
                    result.Add(new FolderInfo(folder.FullName, folder.Attributes));
                }
            }

            return result;
        });

        public void SelectInbox() => Run(() =>
        {
            EnsureGreeted();
            Client.Inbox.Open(FolderAccess.ReadWrite);
        });

        public List<long> Search(Flag flag) => Search(Expression.HasFlag(flag));

        public List<long> Search(Expression expression) => Run(() =>
            SelectedFolder().Search(expression.Query).Select(uid => (long)uid.Id).ToList());

        /// <summary>The whole message (eml) of one UID.</summary>
        public byte[] GetMessageByUID(long uid) => Run(() =>
        {
            using var stream = new MemoryStream();
            SelectedFolder().GetMessage(new UniqueId((uint)uid)).WriteTo(stream);
            return stream.ToArray();
        });

        /// <summary>The header block of one UID.</summary>
        public byte[] GetHeadersByUID(long uid) => Run(() =>
        {
            using var stream = new MemoryStream();
            SelectedFolder().GetHeaders(new UniqueId((uint)uid)).WriteTo(stream);
            return stream.ToArray();
        });

        public void MoveByUID(List<long> uids, FolderInfo folder) => Run(() =>
        {
            if (uids.Count == 0)
            {
                return;
            }

            SelectedFolder().MoveTo(ToUids(uids), Client.GetFolder(folder.Name));
        });

        public void DeleteMessageByUID(List<long> uids) => Run(() =>
        {
            if (uids.Count == 0)
            {
                return;
            }

            var folder = SelectedFolder();
            var ids = ToUids(uids);
            folder.AddFlags(ids, MessageFlags.Deleted, true);
            folder.Expunge(ids);
        });

        /// <summary>
        /// Any folder call here opens the inbox read-write if no folder is open, so in this stub
        /// searches, fetches, moves and deletes work without calling SelectInbox first and always
        /// act on the inbox; the real client just sends the command, and an IMAP server refuses
        /// SEARCH or FETCH until a folder is selected.
        /// </summary>
        private IMailFolder SelectedFolder()
        {
            EnsureGreeted();
            if (!Client.Inbox.IsOpen)
            {
                Client.Inbox.Open(FolderAccess.ReadWrite);
            }

            return Client.Inbox;
        }

        private static IList<UniqueId> ToUids(IEnumerable<long> uids) => uids.Select(uid => new UniqueId((uint)uid)).ToList();
    }

    public sealed class FolderInfo
    {
        internal FolderInfo(string name, FolderAttributes attributes)
        {
            Name = name;
            Attributes = attributes;
        }

        public string Name { get; }

        internal FolderAttributes Attributes { get; }
    }

    /// <summary>Finds the well-known folders among the folders of the account.</summary>
    public sealed class CommonFolders
    {
        private readonly List<FolderInfo> _folders;

        public CommonFolders(IEnumerable<FolderInfo> folders)
        {
            _folders = folders.ToList();
        }

        /// <summary>The folder flagged \Trash, else one named Trash; null when the account has none.</summary>
        public FolderInfo Trash =>
            _folders.FirstOrDefault(f => f.Attributes.HasFlag(FolderAttributes.Trash))
            ?? _folders.FirstOrDefault(f => string.Equals(f.Name.Split('.', '/').Last(), "Trash", StringComparison.OrdinalIgnoreCase));
    }

    public sealed class Flag
    {
        private Flag(SearchQuery query)
        {
            Query = query;
        }

        internal SearchQuery Query { get; }

        public static Flag All { get; } = new Flag(SearchQuery.All);

        public static Flag Seen { get; } = new Flag(SearchQuery.Seen);

        public static Flag Unseen { get; } = new Flag(SearchQuery.NotSeen);
    }

    public sealed class Expression
    {
        private Expression(SearchQuery query)
        {
            Query = query;
        }

        internal SearchQuery Query { get; }

        public static Expression HasFlag(Flag flag) => new Expression(flag.Query);

        /// <summary>Messages received on or after the day.</summary>
        public static Expression Since(DateTime date) => new Expression(SearchQuery.DeliveredAfter(date.Date));

        /// <summary>Messages whose UID lies in the range.</summary>
        public static Expression UID(Range range) => new Expression(SearchQuery.Uids(new UniqueIdRange(new UniqueId((uint)range.Start), UniqueId.MaxValue)));

        public static Expression And(params Expression[] expressions) =>
            new Expression(expressions.Select(e => e.Query).Aggregate(SearchQuery.And));
    }

    public sealed class Range
    {
        private Range(long start)
        {
            Start = start;
        }

        public long Start { get; }

        /// <summary>From the UID up to the last one.</summary>
        public static Range From(long start) => new Range(Math.Max(1, start));
    }
}
