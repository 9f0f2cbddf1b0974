/*
 * Schedules and runs mail retrieval for the configured inbound mailboxes, with one timer for each
 * channel whose interval is positive. A timer callback or a forced sync calls
 * GetAllMessagesFromChannelAsync, which checks the interval against the last recorded start time
 * and the ticket system licence. It then calls DoRetrievalAsync, which lets only one retrieval run
 * per mailbox key through RunningTasks, removes corrupt data, fetches new mail and publishes
 * started, progress, ended or failed messages on the hub. Changed tickets are reloaded and
 * published, and new and changed ticket keys are pushed to the Ansprechpartnererkennung worker.
 * SetInputChannels must supply the list before HandleSessionLockActivatedAsync rebuilds it, cleans
 * up, runs one pass and starts the timers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Contracts.Licence;
using CYLATRO.Wawi.Organizer.Ticket.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Settings;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.Events;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.Services.InboundCommunication;

public class InputChannelController : Mvvm.Controller.ControllerBase
{
    /// <summary>
    /// Not readonly because SetInputChannels assigns it after construction; until then it is null,
    /// and every method that enumerates or initializes it would throw.
    /// </summary>
    private InputChannelList _inputChannelList;
    private readonly ITicketsystemRuntimeManager _ticketsystemRuntimeManager;
    private readonly IAnsprechpartnererkennungWorker _ansprechpartnererkennungWorker;
    private readonly IMessageHub _publisher;
    private readonly IUserAccountService _userAccountService;
    private readonly TicketService _ticketService;
    private readonly IAnhangWhitelistAggregate _anhangWhitelistAggregate;
    /// <summary>
    /// Start time of the last retrieval per mailbox key, seeded with DateTime.MinValue when timers
    /// start; a key missing here makes IsUpdateNeccessary return false, so only timer-registered
    /// channels pass the due check.
    /// </summary>
    private readonly ConcurrentDictionary<EmailEingangskanalKey, DateTime> _inputChannelSyncTimes = new();
    /// <summary>
    /// Keyed by channel instance, so StopTimersForInputChannels can disable and dispose each timer
    /// it created.
    /// </summary>
    internal readonly ConcurrentDictionary<InputChannelBase, Timer> _inputChannelTimers = new();
    /// <summary>
    /// Mailbox keys whose retrieval is in progress; the value repeats the key, so the dictionary
    /// acts as a concurrent set guarding against overlapping runs.
    /// </summary>
    private ConcurrentDictionary<EmailEingangskanalKey, EmailEingangskanalKey> RunningTasks { get; } = new();

    public InputChannelController(ITicketsystemRuntimeManager ticketsystemRuntimeManager,
        IAnsprechpartnererkennungWorker ansprechpartnererkennungWorker, IMessageHub publisher,
        IUserAccountService userAccountService, TicketService ticketService,
        IAnhangWhitelistAggregate anhangWhitelistAggregate)
    {
        _ticketsystemRuntimeManager = ticketsystemRuntimeManager;
        _ansprechpartnererkennungWorker = ansprechpartnererkennungWorker;
        _publisher = publisher;
        _userAccountService = userAccountService;
        _ticketService = ticketService;
        _anhangWhitelistAggregate = anhangWhitelistAggregate;
    }

    internal void SetInputChannels(InputChannelList inputChannelList)
    {
        _inputChannelList = inputChannelList;
    }

    /// <summary>
    /// True while any mailbox is still being fetched.
    /// </summary>
    internal bool IsRunning()
    {
        return RunningTasks.Any();
    }

    internal async Task ForceInputChannelSyncAsync(User currentUser)
    {
        // Each timer's next due time is reset to a full interval, e.g. 5 minutes gives 5 * 60 *
        // 1000 = 300000 ms, so a timer does not fire right after this forced pass.
        foreach (KeyValuePair<InputChannelBase, Timer> channelTimer in _inputChannelTimers)
        {
            channelTimer.Value.Change(channelTimer.Key.IntervalInMinutes * 60 * 1000, channelTimer.Key.IntervalInMinutes * 60 * 1000);
        }

        foreach (InputChannelBase inputChannel in _inputChannelList)
        {
            // force is true, so the interval check is skipped, but the licence check and the
            // per-mailbox running guard still apply.
            await GetAllMessagesFromChannelAsync(inputChannel, true, currentUser).ConfigureAwait(false);
        }
    }

    internal void StopTimersForInputChannels()
    {
        // After this clear, IsUpdateNeccessary is false for every channel, so only forced
        // retrievals run until the timers are started again.
        _inputChannelSyncTimes.Clear();
        _inputChannelTimers.ForEach(timerToChannel =>
        {
            var timer = timerToChannel.Value;

            // Disabling the timer before Dispose means no new callbacks are scheduled after this
            // point.
            timer.Change(Timeout.Infinite, Timeout.Infinite);
            timer.Dispose();
        });

        _inputChannelTimers.Clear();
    }

    internal async Task HandleSessionLockActivatedAsync(User currentUser)
    {
        // The order matters: channels and known POP3 UIDs are rebuilt first, corrupt data is
        // cleaned up, one pass runs, and the timers start last.
        SetInputChannelsInternal();
        await InvokeCleanupTasksAsync().ConfigureAwait(false);
        await DoInputChannelSynchronizationOnceEachAsync(_inputChannelList, currentUser).ConfigureAwait(false);
        StartTimersForInputChannels(currentUser);
    }

    private void SetInputChannelsInternal()
    {
        // Known UIDs are read before the list is rebuilt, so the freshly built POP3 channels can
        // be given the mail IDs already stored for their mailbox.
        IDictionary<EmailEingangskanalKey, ISet<EmailUid>> knownPop3MailUids =
            ExternalCommunicationService.GetKnownPop3EMailUids();

        _inputChannelList.Initialize();

        foreach (InputChannelBase inputChannel in _inputChannelList)
        {
            if (inputChannel is Pop3InputChannel pop3Channel &&
                knownPop3MailUids.TryGetValue(inputChannel.AssociatedPostfachKey, out ISet<EmailUid> knownMailUids))
            {
                pop3Channel.InitializeKnownMailUids(knownMailUids);
            }
        }

        // Running flags belonged to the previous channel instances, so they are dropped with the
        // rebuild.
        RunningTasks.Clear();
    }

    internal void StartTimersForInputChannels(User currentUser)
    {
        // Stopping first keeps repeated starts from leaving old timers alive, and it also clears
        // the sync times that the loop below seeds again.
        StopTimersForInputChannels();

        // Channels with an interval of zero or less get no timer and no sync time entry.
        foreach (InputChannelBase inputChannel in _inputChannelList.Where(inputChannel =>
                     inputChannel.IntervalInMinutes > 0))
        {
            Timer timer = GetTimerFor(inputChannel, currentUser);
            // DateTime.MinValue makes the first due check pass, because now minus MinValue is far
            // larger than any interval; TryAdd keeps the first entry if two channels share a key.
            _inputChannelSyncTimes.TryAdd(inputChannel.GetAssociatedPostfachKey(), DateTime.MinValue);
            _inputChannelTimers.TryAdd(inputChannel, timer);
        }
    }

    private async Task DoInputChannelSynchronizationOnceEachAsync(InputChannelList inputChannels, User currentUser)
    {
        // ToList takes a snapshot, so the enumeration is not affected if the list changes while
        // the awaits run.
        foreach (InputChannelBase channel in inputChannels.Where(channel => channel.IntervalInMinutes > 0).ToList())
        {
            await GetAllMessagesFromChannelAsync(channel, false, currentUser).ConfigureAwait(false);
        }
    }

    private Timer GetTimerFor(InputChannelBase inputChannel, User currentUser)
    {
        // A due time of 0 makes the callback run at once and then repeat every interval; the task
        // returned by the callback is not awaited by the timer.
        return new Timer(state =>
        {
            InputChannelRetrievalCallbackAsync(inputChannel, currentUser).ConfigureAwait(false);
        }, inputChannel, 0,
            inputChannel.IntervalInMinutes * 60 *
            1000);
    }

    private async Task InputChannelRetrievalCallbackAsync(InputChannelBase inputChannel, User currentUser)
    {
        // While the mailbox is busy, the callback waits in one-second steps; tries goes 0..4 and
        // the fifth wait returns when 4 > 3, so it gives up after about five seconds.
        int tries = 0;
        while (RunningTasks.ContainsKey(inputChannel.AssociatedPostfachKey))
        {
            await Task.Delay(1000).ConfigureAwait(false);
            if (tries++ > 3)
            {
                return;
            }
        }

        await GetAllMessagesFromChannelAsync(inputChannel, false, currentUser).ConfigureAwait(false);
    }

    private async Task GetAllMessagesFromChannelAsync(InputChannelBase inputChannel, bool force, User currentUser)
    {
        DateTime now = DateTime.Now;
        // Timer-driven calls stop here unless the interval has passed since the last recorded
        // start.
        if (!force && !IsUpdateNeccessary(inputChannel, now))
        {
            return;
        }

        // Without a licence nothing is fetched and no event is published.
        if (_ticketsystemRuntimeManager.IsTicketsystemLicensed())
        {
            // The start time is recorded before retrieval begins, so the next interval is measured
            // from this start, not from the end.
            MarkInputChannelRunning(inputChannel, now);
            await DoRetrievalAsync(inputChannel, currentUser).ConfigureAwait(false);
        }
    }

    private async Task DoRetrievalAsync(InputChannelBase inputChannel, User currentUser)
    {
        // A second call for a mailbox that is already running returns without events; its sync
        // time has already been updated by the caller.
        if (!RunningTasks.TryAdd(inputChannel.AssociatedPostfachKey, inputChannel.AssociatedPostfachKey))
        {
            return;
        }

        RaiseInputChannelCollectingStarted(inputChannel.AssociatedPostfachKey,
            inputChannel.PostfachName);
        try
        {
            // Corrupt messages and tickets of this mailbox are removed before new mail is fetched.
            _ticketService.DeleteCorruptMessagesOfPostfach(inputChannel.AssociatedPostfachKey);
            await _ticketService
                .DeleteCorruptTicketsOfPostfachAsync(inputChannel.AssociatedPostfachKey)
                .ConfigureAwait(false);

            var resultingTickets =
                await inputChannel.GetNewMessagesAsync(RaiseInputChannelCollectingUpdated, currentUser)
                    .ConfigureAwait(false);

            // Tickets are reloaded only when the fetch created or changed something.
            if (resultingTickets.CreatedTickets.Any() || resultingTickets.UpdatedTickets.Any())
            {
                // Only the updated keys are loaded, using the BenutzerKey of the account service's
                // current user rather than the currentUser parameter.
                var updatedTickets = _ticketService.GetTickets(
                    new HashSet<TicketKey>(resultingTickets.UpdatedTickets), _userAccountService.CurrentUser.BenutzerKey,
                    _anhangWhitelistAggregate);

                if (resultingTickets.UpdatedTickets.Any())
                {
                    // Only loaded tickets whose keys are in UpdatedTickets are sent in the change
                    // message.
                    _publisher.Publish(new TicketsChangedCompletelyMessage(new HashSet<CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket.TicketAggregate>(updatedTickets.Where(x =>
                            resultingTickets.UpdatedTickets.Contains(x.Key)))));
                }

                // Created ticket keys and the keys of the reloaded updated tickets are queued
                // together for Ansprechpartnererkennung.
                _ansprechpartnererkennungWorker.Push(resultingTickets.CreatedTickets
                    .Concat(updatedTickets.Select(x => x.Key))
                    .ToList()
                );
            }

            // Removes the running flag before the ended event is published.
            MarkInputChannelEnded(inputChannel.AssociatedPostfachKey, resultingTickets,
                inputChannel.PostfachName);
        }
        catch (Exception ex)
        {
            // The exception is not rethrown; it is published in a failed event, and the running
            // flag is cleared, so later runs for this mailbox are not blocked.
            MarkInputChannelFailed(inputChannel.AssociatedPostfachKey, ex, inputChannel.PostfachName);
        }
    }

    private void MarkInputChannelRunning(InputChannelBase inputChannel, DateTime currentTime)
    {
        if (!_inputChannelSyncTimes.ContainsKey(inputChannel.GetAssociatedPostfachKey()))
        {
            return;
        }

        _inputChannelSyncTimes[inputChannel.GetAssociatedPostfachKey()] = currentTime;
    }

    /// <summary>
    /// Example: with an interval of 5 and a last start at 10:00:00, a check at 10:04:59 gives
    /// 299000 &lt; 300000 and returns false, while 10:05:00 returns true.
    /// </summary>
    private bool IsUpdateNeccessary(InputChannelBase inputChannel, DateTime now)
    {
        if (_inputChannelSyncTimes.TryGetValue(inputChannel.GetAssociatedPostfachKey(), out DateTime lastSyncTime))
        {
            // Due once the interval has passed since the last run.
            return (now - lastSyncTime).TotalMilliseconds >=
                   TimeSpan.FromMinutes(inputChannel.IntervalInMinutes).TotalMilliseconds;
        }

        return false;
    }

    private void MarkInputChannelEnded(EmailEingangskanalKey associatedPostfachKey,
        CreatedAndUpdatedTickets resultingTickets, string postfachName)
    {
        RunningTasks.TryRemove(associatedPostfachKey, out _);
        RaiseInputChannelCollectingEnded(associatedPostfachKey, postfachName, resultingTickets);
    }

    private void MarkInputChannelFailed(EmailEingangskanalKey associatedPostfachKey, Exception exception, string postfachName)
    {
        RunningTasks.TryRemove(associatedPostfachKey, out _);
        RaiseInputChannelCollectingFailed(associatedPostfachKey, postfachName, exception);
    }

    private void RaiseInputChannelCollectingStarted(EmailEingangskanalKey inputChannelAssociatedPostfachKey, string postfachName)
    {
        _publisher.Publish(new InputChannelCollectingStarted(inputChannelAssociatedPostfachKey, postfachName));
    }

    private void RaiseInputChannelCollectingUpdated(EmailEingangskanalKey inputChannelAssociatedPostfachKey,
        double newValue)
    {
        _publisher.Publish(new InputChannelCollectingUpdated(inputChannelAssociatedPostfachKey, newValue));
    }

    private void RaiseInputChannelCollectingFailed(EmailEingangskanalKey associatedPostfachKey,
        string postfachName, Exception exception)
    {
        _publisher.Publish(new InputChannelCollectingFailed(associatedPostfachKey, postfachName, exception));
    }

    private void RaiseInputChannelCollectingEnded(EmailEingangskanalKey associatedPostfachKey,
        string postfachName, CreatedAndUpdatedTickets resultingTickets)
    {
        _publisher.Publish(new InputChannelCollectingEnded(associatedPostfachKey, postfachName, resultingTickets));
    }

    /// <summary>
    /// Unlike DoRetrievalAsync, this cleanup is not limited to one mailbox; it runs once when the
    /// session lock is activated.
    /// </summary>
    private async Task InvokeCleanupTasksAsync()
    {
        _ticketService.DeleteCorruptMessagesOlderThanYesterday();
        await _ticketService.DeleteCorruptTicketsAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Disposing the controller stops and releases every channel timer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        StopTimersForInputChannels();
    }
}
