// Stand-in for the Limilabs Mail.dll POP3 client (not served): the members the program calls, handed on to MailKit.
using System.IO;
using Limilabs.Client;
using MailKit.Net.Pop3;

namespace Limilabs.Client.POP3
{
    public sealed class Pop3 : ClientBase
    {
        // The UIDL of the session, read once: message numbers stay fixed until it ends, whereas a later UIDL
        // leaves out the messages marked deleted (MailKit then refuses the gap in the numbering).
        private IList<string> _uids;

        public Pop3() : base(new Pop3Client())
        {
            base.Client.Disconnected += (_, _) => _uids = null;
        }

        private new Pop3Client Client => (Pop3Client)base.Client;

        /// <summary>The UIDs (UIDL) of all messages in the mailbox.</summary>
        public List<string> GetAll() => Run(() =>
        {
            EnsureGreeted();
            return Uids().ToList();
        });

        /// <summary>The whole message (eml) of one UID.</summary>
        public byte[] GetMessageByUID(string uid) => Run(() =>
        {
            using var stream = new MemoryStream();
            Client.GetMessage(IndexOf(uid)).WriteTo(stream);
            return stream.ToArray();
        });

        /// <summary>The header block (TOP n 0) of one UID.</summary>
        public byte[] GetHeadersByUID(string uid) => Run(() =>
        {
            using var stream = new MemoryStream();
            Client.GetMessageHeaders(IndexOf(uid)).WriteTo(stream);
            return stream.ToArray();
        });

        /// <summary>Marks the message for deletion; the server removes it when the session ends with Close.</summary>
        public void DeleteMessageByUID(string uid) => Run(() => Client.DeleteMessage(IndexOf(uid)));

        private int IndexOf(string uid)
        {
            EnsureGreeted();
            var index = Uids().IndexOf(uid);
            if (index < 0)
            {
                throw new ServerException($"No message with UID {uid}.");
            }

            return index;
        }

        private IList<string> Uids() => _uids ??= Client.Count == 0 ? new List<string>() : Client.GetMessageUids();
    }
}
