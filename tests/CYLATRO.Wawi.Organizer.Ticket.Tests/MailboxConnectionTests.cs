/*
 * Checks the mailbox connection testers against the local mail server. It covers the IMAP and POP3
 * login for each encryption type, the SMTP login, and plain TCP reachability with a readable error
 * for a closed port. Each login case pairs a port and encryption type; a wrong password must
 * report failure rather than throw. The tests share the "mail" collection with the other tests
 * that use the same server.
 */
using CYLATRO.Inbound.Mailing.Configuration;
using CYLATRO.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Mailing.MailConnectionTest;
using Xunit;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests;

/// <summary>Testing a mailbox's connection and login against the local mail servers.</summary>
[Collection("mail")]
public sealed class MailboxConnectionTests
{
    [Theory]
    [InlineData(Protocol.Imap, "imaptest", TestMailServer.Imap, VerschluesselungsTyp.Keine, TestMailServer.Password, true)]
    [InlineData(Protocol.Imap, "imaptest", TestMailServer.Imap, VerschluesselungsTyp.Starttls, TestMailServer.Password, true)]
    [InlineData(Protocol.Imap, "imaptest", TestMailServer.Imaps, VerschluesselungsTyp.SSL, TestMailServer.Password, true)]
    [InlineData(Protocol.Imap, "imaptest", TestMailServer.Imap, VerschluesselungsTyp.Keine, "falsch", false)]
    [InlineData(Protocol.Pop3, "poptest", TestMailServer.Pop3, VerschluesselungsTyp.FakeStarttls, TestMailServer.Password, true)]
    [InlineData(Protocol.Pop3, "poptest", TestMailServer.Pop3, VerschluesselungsTyp.Keine, "falsch", false)]
    public async Task Incoming_mailbox_test_reports_whether_the_server_accepts_the_login(Protocol protocol, string user, int port,
        VerschluesselungsTyp crypto, string password, bool expected)
    {
        // The encryption type goes to the tester and again in the server options below.
        var tester = new EmailPostfachTester(protocol, crypto);

        // Both server timeouts and the overall test timeout are 20 seconds.
        var result = await tester.TestEingangsPostfachAsync(new MailServerOptions(TestMailServer.Host, port, crypto, TimeSpan.FromSeconds(20), TimeSpan.FromSeconds(20)),
            new MailServerCredentials(user, password), TimeSpan.FromSeconds(20));

        Assert.Equal(expected, result.Success);
    }

    [Theory]
    [InlineData(TestMailServer.Smtp, VerschluesselungsTyp.Starttls, TestMailServer.Password, true)]
    [InlineData(TestMailServer.Smtps, VerschluesselungsTyp.FakeSSL, TestMailServer.Password, true)]
    [InlineData(TestMailServer.Smtp, VerschluesselungsTyp.Keine, "falsch", false)]
    public async Task Smtp_login_test_reports_whether_the_server_accepts_the_login(int port, VerschluesselungsTyp crypto, string password, bool expected)
    {
        var result = await new SmtpConnectionLoginTester().IsLoginValidAsync(TestMailServer.Host, port, crypto, "smtptest", password);

        Assert.Equal(expected, result.Success);
    }

    [Fact]
    public async Task Tcp_test_finds_the_open_port_and_names_the_mailbox_when_the_port_is_closed()
    {
        var tester = new TcpConnectionTester();

        Assert.True((await tester.IsConnectionAvailableAsync("Support", TestMailServer.Host, TestMailServer.Smtp)).Success);
        // Port 1 serves as a port where nothing listens on the test host.
        var closed = await tester.IsConnectionAvailableAsync("Support", TestMailServer.Host, 1);
        Assert.False(closed.Success);
        // The failure's exception message must name the mailbox in single quotes.
        Assert.Contains("'Support'", closed.Exception.Message);
    }
}
