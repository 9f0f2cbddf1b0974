/*
 * Checks, before a message is sent, that at least one send channel exists and, if requested, that
 * one of them is marked standard. Where either is missing, it lets the user open the mailbox
 * management dialog to fix it. Channels come from the external communication service, questions
 * are yes/no message boxes, and the dialog is shown through the dialog window service with the
 * injected controller. After a committed dialog the channel list is reloaded and checked again.
 * The result pairs a success flag with a list of outcome codes.
 */
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.Services.EnsureOutputChannelExists;

public sealed class EnsureOutputChannelExistsService
{
    private readonly IMessageWindowService _messageWindowService;
    private readonly IDialogWindowService _dialogWindowService;
    private readonly ITicketPostfachVerwaltungDialogController _dialogController;
    private readonly IExternalCommunicationService _externalCommunicationsService;

    public EnsureOutputChannelExistsService(IMessageWindowService messageWindowService,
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
    /// Returns false with one failure code on the first refusal, cancel or still-missing channel.
    /// Otherwise it returns true with the codes of what the dialog fixed. For example, an empty
    /// channel list filled with one non-standard channel, followed by a second dialog that sets a
    /// standard, yields both AusgangskanalWurdeAngelegt and
    /// StandardAusgangskanalWurdeAngelegtOderGesetzt.
    /// </summary>
    public (bool Success, IReadOnlyList<EnsureOutputChannelExistsResult> Results) DefaultOutputChannelAvailable(
        bool standardPostausgangRequired)
    {
        var sendingChannels = _externalCommunicationsService.GetAllSendChannels();
        var results = new List<EnsureOutputChannelExistsResult>();
        if (sendingChannels.IsEmpty())
        {
            var ergebnis = _messageWindowService.ShowMessage(Resources.NachrichtVersenden_KeinAusgangspostfach_MessageBox_Text,
                Resources.NachrichtVersenden_KeinStandardAusgangspostfach_MessageBox_Header, MessageBoxButton.YesNo, false);
            if (ergebnis != DialogResult.Yes)
            {
                return (false, new List<EnsureOutputChannelExistsResult> { EnsureOutputChannelExistsResult.KeinAusgangskanalVorhanden });
            }

            // The dialog's returned view model is cast to ICommandViewModel; only a
            // CommitPostfachVerwaltungCommand counts as confirmation, and any other command is
            // handled as a cancel.
            if (((ICommandViewModel)_dialogWindowService.ShowDialog(_dialogController)).Command is CommitPostfachVerwaltungCommand)
            {
                // Reloaded so that the standard check below works on the channels created in the
                // dialog rather than on the empty list.
                sendingChannels = _externalCommunicationsService.GetAllSendChannels();
                if (sendingChannels.IsEmpty())
                {
                    return (false, new List<EnsureOutputChannelExistsResult> { EnsureOutputChannelExistsResult.KeinAusgangskanalVorhanden });
                }

                results.Add(EnsureOutputChannelExistsResult.AusgangskanalWurdeAngelegt);
            }
            else
            {
                return (false, new List<EnsureOutputChannelExistsResult> { EnsureOutputChannelExistsResult.KeinAusgangskanalVorhanden });
            }
        }

        // When false, any existing send channel is enough, standard or not.
        if (standardPostausgangRequired)
        {
            if (!sendingChannels.Any(outputChannel => outputChannel.Standard))
            {
                var ergebnis = _messageWindowService.ShowMessage(Resources.NachrichtVersenden_KeinStandardAusgangspostfach_MessageBox_Text,
                    Resources.NachrichtVersenden_KeinStandardAusgangspostfach_MessageBox_Header, MessageBoxButton.YesNo, false);

                if (ergebnis != DialogResult.Yes)
                {
                    return (false, new List<EnsureOutputChannelExistsResult> { EnsureOutputChannelExistsResult.KeinStandardAusgangskanalVorhanden });
                }

                if (((ICommandViewModel)_dialogWindowService.ShowDialog(_dialogController)).Command is CommitPostfachVerwaltungCommand)
                {
                    sendingChannels = _externalCommunicationsService.GetAllSendChannels();
                    // The dialog may have left no channels at all, so emptiness is checked again
                    // before the standard test.
                    if (sendingChannels.IsEmpty())
                    {
                        return (false, new List<EnsureOutputChannelExistsResult> { EnsureOutputChannelExistsResult.KeinAusgangskanalVorhanden });
                    }

                    if (!sendingChannels.Any(outputChannel => outputChannel.Standard))
                    {
                        return (false, new List<EnsureOutputChannelExistsResult> { EnsureOutputChannelExistsResult.KeinStandardAusgangskanalVorhanden }
                        );
                    }

                    results.Add(EnsureOutputChannelExistsResult.StandardAusgangskanalWurdeAngelegtOderGesetzt);
                }
                else
                {
                    return (false, new List<EnsureOutputChannelExistsResult> { EnsureOutputChannelExistsResult.KeinStandardAusgangskanalVorhanden });
                }
            }
        }

        // Success is always true at this point; an empty results list means nothing had to be
        // changed, which is reported as KanaeleBereitsVorhanden.
        var (successfull, resultList) = results.Any() ? (true, results) : (true, new List<EnsureOutputChannelExistsResult> { EnsureOutputChannelExistsResult.KanaeleBereitsVorhanden });

        return (successfull, resultList);
    }
}
