/*
 * Helpers that talk to the local test mail servers over unencrypted IMAP and POP3. Seed resets a
 * user's inbox and trash and appends messages, Pop3Uids lists POP3 unique ids, and Count reports
 * folder sizes. Each call opens, authenticates and disconnects its own client, and every user
 * shares the one password.
 */
using MailKit;
using MailKit.Net.Imap;
using MimeKit;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests;

/// <summary>The local test mail servers started by .ci/setup.d/10-mail.sh (dovecot IMAP/POP3, smtp-server).</summary>
internal static class TestMailServer
{
    /// <summary>
    /// An environment variable overrides the loopback default.
    /// </summary>
    public static string Host => Environment.GetEnvironmentVariable("CYLATRO_TEST_MAIL_HOST") ?? "127.0.0.1";
    public const int Imap = 10143;
    public const int Imaps = 10993;
    public const int Pop3 = 10110;
    public const int Smtp = 10025;
    public const int Smtps = 10465;
    public const string Password = "geheim";

    /// <summary>Empties the user's inbox and trash and puts the given messages (subject, sender) into the inbox.</summary>
    public static List<long> Seed(string user, params (string Subject, string From)[] mails)
    {
        using var client = new ImapClient();
        client.Connect(Host, Imap, MailKit.Security.SecureSocketOptions.None);
        client.Authenticate(user, Password);
        foreach (var folder in new[] { client.Inbox, client.GetFolder(SpecialFolder.Trash) })
        {
            folder.Open(FolderAccess.ReadWrite);
            if (folder.Count > 0)
            {
                // All messages are flagged deleted by index, then Expunge removes them, so the
                // folder is empty before seeding.
                folder.AddFlags(Enumerable.Range(0, folder.Count).ToList(), MessageFlags.Deleted, true);
                folder.Expunge();
            }
        }

        var uids = new List<long>();
        foreach (var (subject, from) in mails)
        {
            var message = new MimeMessage();
            message.From.Add(MailboxAddress.Parse(from));
            message.To.Add(MailboxAddress.Parse($"{user}@localhost"));
            message.Subject = subject;
            message.Date = DateTimeOffset.Now;
            message.Body = new TextPart("plain") { Text = $"Inhalt von {subject}" };
            // Append yields the UID the server assigned, and its numeric Id is collected in append
            // order.
            uids.Add(client.Inbox.Append(message)!.Value.Id);
        }

        client.Disconnect(true);
        return uids;
    }

    /// <summary>The POP3 UIDs (UIDL) of the user's mailbox, oldest first.</summary>
    public static IList<string> Pop3Uids(string user)
    {
        using var client = new MailKit.Net.Pop3.Pop3Client();
        client.Connect(Host, Pop3, MailKit.Security.SecureSocketOptions.None);
        client.Authenticate(user, Password);
        // For an empty mailbox GetMessageUids is skipped and an empty list is returned instead.
        var uids = client.Count == 0 ? new List<string>() : client.GetMessageUids();
        client.Disconnect(true);
        return uids;
    }

    /// <summary>Number of messages in the user's inbox and trash.</summary>
    public static (int Inbox, int Trash) Count(string user)
    {
        using var client = new ImapClient();
        client.Connect(Host, Imap, MailKit.Security.SecureSocketOptions.None);
        client.Authenticate(user, Password);
        // Trash is resolved before the inbox is opened. Each folder is then opened read-only in
        // turn, and its count is read while it is open.
        var trash = client.GetFolder(SpecialFolder.Trash);
        client.Inbox.Open(FolderAccess.ReadOnly);
        var inbox = client.Inbox.Count;
        trash.Open(FolderAccess.ReadOnly);
        var result = (inbox, trash.Count);
        client.Disconnect(true);
        return result;
    }
}
