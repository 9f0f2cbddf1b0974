/*
 * Makes sure at least one send channel exists and, when the caller asks for it, that one of them
 * is marked Standard. When a check fails, the user gets a Yes/No message box and, on Yes, the
 * mailbox management dialog. After that dialog is committed, the channels are read again and the
 * check is repeated. The result pairs a validity flag with a list of outcome codes that say what
 * was missing or what the user changed.
 */
namespace CYLATRO.Wawi.Organizer.Ticket;

using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Shared.Extensions;
using System.Collections.Generic;
using System.Linq;

public sealed class EnsureOutputChannelExistsService
{
    private readonly IMessageWindowService _messageWindowService;
    private readonly IDialogWindowService _dialogWindowService;
    private readonly ITicketPostfachVerwaltungDialogController _dialogController;
    private readonly IExternalCommunicationService _externalCommunicationsService;

    public EnsureOutputChannelExistsService(
        IMessageWindowService messageWindowService, 
        IDialogWindowService dialogWindowService,
        ITicketPostfachVerwaltungDialogController dialogController, 
        IExternalCommunicationService externalCommunicationsService)
    {
        _messageWindowService = messageWindowService;
        _dialogWindowService = dialogWindowService;
        _dialogController = dialogController;
        _externalCommunicationsService = externalCommunicationsService;

    }

    /// <summary>
    /// Returns false with exactly one reason as soon as the user declines, cancels or still lacks a
    /// channel. Otherwise it returns true with the changes made, or only KanaeleBereitsVorhanden if
    /// nothing had to change. Example: no channels and a standard one is required; the user creates
    /// a non-standard channel, then marks it Standard in the second dialog; the result is (true,
    /// [AusgangskanalWurdeAngelegt, StandardAusgangskanalWurdeAngelegtOderGesetzt]).
    /// </summary>
    public (bool IsValid, IReadOnlyList<EnsureOutputChannelExistsResult> Changed)
        DefaultOutputChannelAvailable(bool standardPostausgangRequired)
    {
        var outputChannels = _externalCommunicationsService.GetAllSendChannels();
        // Collects the changes made in this call; the list stays empty when everything already
        // existed.
        var setOutputChannelResult = new List<EnsureOutputChannelExistsResult>();
        if (outputChannels.IsEmpty())
        {
            var dialogResult = _messageWindowService.ShowMessage(
                Resources.NachrichtVersenden_KeinAusgangspostfach_MessageBox_Text,
                Resources.NachrichtVersenden_KeinStandardAusgangspostfach_MessageBox_Header,
                MessageBoxButton.YesNo
            );
            if (dialogResult != DialogResult.Yes)
            {
                return (false, new List<EnsureOutputChannelExistsResult>()
                    { EnsureOutputChannelExistsResult.KeinAusgangskanalVorhanden });
            }

            var dialogControllerResult = _dialogWindowService.ShowDialog(_dialogController);
            // Only a committed dialog counts; closing it any other way is treated the same as
            // answering No.
            if (dialogControllerResult.Command is not CommitPostfachVerwaltungCommand)
            {
                return (false, new List<EnsureOutputChannelExistsResult>()
                    { EnsureOutputChannelExistsResult.KeinAusgangskanalVorhanden });
            }

            // The list read before the dialog is stale, so it is fetched again; a commit alone
            // does not prove a channel was created.
            outputChannels = _externalCommunicationsService.GetAllSendChannels();
            if (outputChannels.IsEmpty())
            {
                return (false, new List<EnsureOutputChannelExistsResult>()
                    { EnsureOutputChannelExistsResult.KeinAusgangskanalVorhanden });
            }

            // Processing goes on to the Standard check, which now uses the refreshed list.
            setOutputChannelResult.Add(EnsureOutputChannelExistsResult.AusgangskanalWurdeAngelegt);
        }

        // When false, a missing Standard flag is accepted and only the existence check above
        // matters.
        if (standardPostausgangRequired)
        {
            if (!outputChannels.Any(outputChannel => outputChannel.Standard))
            {
                var dialogResult = _messageWindowService.ShowMessage(
                    Resources.NachrichtVersenden_KeinStandardAusgangspostfach_MessageBox_Text,
                    Resources.NachrichtVersenden_KeinStandardAusgangspostfach_MessageBox_Header,
                    MessageBoxButton.YesNo
                );
                if (dialogResult != DialogResult.Yes)
                {
                    return (false, new List<EnsureOutputChannelExistsResult>()
                        { EnsureOutputChannelExistsResult.KeinStandardAusgangskanalVorhanden });
                }

                var dialogControllerResult = _dialogWindowService.ShowDialog(_dialogController);
                if (dialogControllerResult.Command is not CommitPostfachVerwaltungCommand)
                {
                    return (false, new List<EnsureOutputChannelExistsResult>()
                        { EnsureOutputChannelExistsResult.KeinStandardAusgangskanalVorhanden });
                }

                outputChannels = _externalCommunicationsService.GetAllSendChannels();
                // If the dialog left no channels at all, the more basic missing-channel reason is
                // reported instead of the Standard one.
                if (outputChannels.IsEmpty())
                {
                    return (false, new List<EnsureOutputChannelExistsResult>()
                        { EnsureOutputChannelExistsResult.KeinAusgangskanalVorhanden });
                }

                if (!outputChannels.Any(outputChannel => outputChannel.Standard))
                {
                    return (false, new List<EnsureOutputChannelExistsResult>()
                        { EnsureOutputChannelExistsResult.KeinStandardAusgangskanalVorhanden });
                }

                setOutputChannelResult.Add(EnsureOutputChannelExistsResult
                    .StandardAusgangskanalWurdeAngelegtOderGesetzt);
            }
        }

        // Reaching this point means every required check passed, so the flag is true on both
        // branches.
        return setOutputChannelResult.Any() ? 
            (true, setOutputChannelResult) : 
            (true, new List<EnsureOutputChannelExistsResult>() {  EnsureOutputChannelExistsResult.KanaeleBereitsVorhanden});
    }
}
