/*
 * Checks how EnsureOutputChannelExistsService reacts when outgoing mailboxes are missing and the
 * user declines to create one. Each case fills an in-memory list of send channels and answers
 * every message box with No. It then calls DefaultOutputChannelAvailable and checks the validity
 * flag and the single reported result. It also checks that no dialog was opened and that exactly
 * one message was shown when the check failed.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Tests.Dialogs;
using Xunit;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests;

/// <summary>Before a reply goes out the service desk makes sure an outgoing (and, if asked, a standard) mailbox exists.</summary>
public sealed class OutgoingMailboxTests
{
    /// <summary>
    /// Counts every attempt to open a dialog, modal or not, so the test can assert that declining
    /// the message box opens nothing. ShowDialog returns null because no dialog result exists.
    /// </summary>
    private sealed class NoDialogs : IDialogWindowService
    {
        public int Opened { get; private set; }
        public IDialogCommandViewModel ShowDialog(IDialogController dialogController, WindowSettings windowSettings = null) { Opened++; return null; }
        public void Show(IDialogController dialogController, WindowSettings windowSettings = null, Action<IDialogCommandViewModel> onDialogResultChanged = null,
            Action initializedCallback = null) => Opened++;
    }

    /// <summary>
    /// Only the channel lists are answered and the other members throw, so a check that touched
    /// inbound mail UIDs would fail the test.
    /// </summary>
    private sealed class Mailboxes : IExternalCommunicationService
    {
        public List<EmailAusgangskanalModel> Ausgang { get; } = new();
        public IList<EmailAusgangskanalModel> GetAllSendChannels() => Ausgang;
        public IList<EmailEingangskanalModel> GetAllReceiveChannels() => new List<EmailEingangskanalModel>();
        public ISet<Core.Domain.ExternalCommunication.InboundCommunication.EmailUid> GetKnownEMailUids(CYLATRO.Data.Contracts.Keys.Ticketsystem.EmailEingangskanalKey k, CYLATRO.Mailing.Protocol p) => throw new NotSupportedException();
        public IDictionary<CYLATRO.Data.Contracts.Keys.Ticketsystem.EmailEingangskanalKey, ISet<Core.Domain.ExternalCommunication.InboundCommunication.EmailUid>> GetKnownPop3EMailUids() => throw new NotSupportedException();
        public void MarkStartingPointForPostfach(CYLATRO.Data.Contracts.Keys.Ticketsystem.EmailEingangskanalKey k, Core.Domain.ExternalCommunication.InboundCommunication.ImapEmailUid u) => throw new NotSupportedException();
    }

    /// <summary>
    /// Rows read anyMailbox, standardRequired, isStandard, valid, expected. A single non-standard
    /// mailbox passes when no standard is required (second row), but fails with
    /// KeinStandardAusgangskanalVorhanden when one is (third row).
    /// </summary>
    [Theory]
    [InlineData(true, false, true, true, EnsureOutputChannelExistsResult.KanaeleBereitsVorhanden)]
    [InlineData(true, false, false, true, EnsureOutputChannelExistsResult.KanaeleBereitsVorhanden)]
    [InlineData(true, true, false, false, EnsureOutputChannelExistsResult.KeinStandardAusgangskanalVorhanden)]
    [InlineData(false, false, false, false, EnsureOutputChannelExistsResult.KeinAusgangskanalVorhanden)]
    public void Missing_mailboxes_are_reported_when_the_user_does_not_create_them(bool anyMailbox, bool standardRequired, bool isStandard, bool valid,
        EnsureOutputChannelExistsResult expected)
    {
        var mailboxes = new Mailboxes();
        if (anyMailbox)
        {
            mailboxes.Ausgang.Add(new EmailAusgangskanalModel { Name = "Support", Standard = isStandard });
        }

        // No declines the offer to create the missing mailbox, which is why no dialog may open
        // below.
        var messages = new FakeMessageWindowService { Answer = DialogResult.No };
        var dialogs = new NoDialogs();
        var service = new EnsureOutputChannelExistsService(messages, dialogs, null, mailboxes);

        var (isValid, changed) = service.DefaultOutputChannelAvailable(standardRequired);

        Assert.Equal(valid, isValid);
        Assert.Equal(new[] { expected }, changed);
        Assert.Equal(0, dialogs.Opened);
        Assert.Equal(valid ? 0 : 1, messages.Shown.Count);
    }
}
