/*
 * Fetches new mail from the configured inbound channels, both on a timer and on demand, and
 * reports progress over the message hub. SetInputChannels must supply the list first.
 * HandleSessionLockActivatedAsync then reloads the channels, purges corrupt data, runs each timed
 * channel once and starts a timer for every channel with a positive interval. Each run passes
 * through GetAllMessagesFromChannelAsync, which checks the due time and the licence, and then
 * DoRetrievalAsync, which uses RunningTasks as a per-mailbox lock so that one mailbox is not
 * fetched twice at once. Fetched tickets become change messages and are queued for contact
 * recognition, with Started, Ended or Failed events published around the fetch.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using Easy.MessageHub;
using CYLATRO.Mvvm.Controller;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Vorgangserkennung.MessageBusEvents;
using CYLATRO.Wawi.Organizer.Ticket.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.TicketMessage;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Mailing.Inbound;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.InboundCommunication
{
    public class InputChannelController : ControllerBase
    {
        private InputChannelList _inputChannelList;
        private readonly ITicketsystemRuntimeManager _ticketsystemRuntimeManager;
        private readonly IAnsprechpartnererkennungWorker _ansprechpartnererkennungWorker;
        private readonly IMessageHub _publisher;
        private readonly IUserAccountService _userAccountService;
        private readonly TicketService _ticketService;
        private readonly IAnhangWhitelistAggregate _anhangWhitelistAggregate;
        /// <summary>
        /// Last start time of a run, per mailbox key. StartTimersForInputChannels adds the entries
        /// and StopTimersForInputChannels clears them all. Unforced runs are skipped for any
        /// mailbox without an entry.
        /// </summary>
        private readonly ConcurrentDictionary<EmailEingangskanalKey, DateTime> _inputChannelSyncTimes = new();
        /// <summary>
        /// One periodic timer per channel instance. StopTimersForInputChannels stops and disposes
        /// all of them together.
        /// </summary>
        internal readonly ConcurrentDictionary<InputChannelBase, Timer> _inputChannelTimers = new();

        /// <summary>
        /// Used as a concurrent set of the mailbox keys being fetched, with each key mapped to
        /// itself. DoRetrievalAsync adds a key and removes it again on both the success path and
        /// the failure path.
        /// </summary>
        private ConcurrentDictionary<EmailEingangskanalKey, EmailEingangskanalKey> RunningTasks { get; } = new();

        public InputChannelController(
            ITicketsystemRuntimeManager ticketsystemRuntimeManager,
            IAnsprechpartnererkennungWorker ansprechpartnererkennungWorker,
            IMessageHub publisher,
            IUserAccountService userAccountService,
            TicketService ticketService,
            IAnhangWhitelistAggregate anhangWhitelistAggregate)
        {
            _ticketsystemRuntimeManager = ticketsystemRuntimeManager;
            _ansprechpartnererkennungWorker = ansprechpartnererkennungWorker;
            _publisher = publisher;
            _userAccountService = userAccountService;
            _ticketService = ticketService;
            _anhangWhitelistAggregate = anhangWhitelistAggregate;
        }

        /// <summary>
        /// Must be called before any member that enumerates the channel list, because
        /// _inputChannelList stays null until then.
        /// </summary>
        internal void SetInputChannels(InputChannelList inputChannelList)
        {
            _inputChannelList = inputChannelList;
        }

        /// <summary>
        /// True while at least one mailbox is registered in RunningTasks.
        /// </summary>
        internal bool IsRunning() => RunningTasks.Any();


        internal async Task ForceInputChannelSyncAsync(User currentUser)
        {
            // Reset timers to force a new run of input channel retrieval
            foreach (var timerToChannel in _inputChannelTimers)
            {
                var timer = timerToChannel.Value;
                var channel = timerToChannel.Key;
                // Moves each timer's next tick a full interval past the forced runs below. For a
                // 5-minute channel, both the due time and the period become 300000 ms.
                timer.Change(channel.IntervalInMinutes * 60 * 1000, channel.IntervalInMinutes * 60 * 1000);
            }

            foreach (var inputChannelBase in _inputChannelList)
            {
                // force is true, so the due-time check is skipped, but the licence check and the
                // per-mailbox lock still apply. Channels with an interval of 0 are included here.
                await GetAllMessagesFromChannelAsync(inputChannelBase, true, currentUser).ConfigureAwait(false);
            }
        }

        internal void StopTimersForInputChannels()
        {
            // Once the sync times are cleared, IsUpdateNeccessary returns false for every channel,
            // so any timer callback that runs after this point skips its unforced run.
            _inputChannelSyncTimes.Clear();

            _inputChannelTimers.ForEach(timerToChannel =>
            {
                var timer = timerToChannel.Value;
                // -1 is Timeout.Infinite, which disables both the due time and the period before
                // the timer is disposed.
                timer.Change(-1, -1);
                timer.Dispose();
            });

            _inputChannelTimers.Clear();
        }

        internal async Task HandleSessionLockActivatedAsync(User currentUser)
        {
            // Rebuilds the channels and restores the known POP3 UIDs before cleanup and before any
            // fetch. Timers start last, after every timed channel has run once in sequence.
            SetInputChannelsInternal();

            // Cleanup
            await InvokeCleanupTasksAsync().ConfigureAwait(false);

            await DoInputChannelSynchronizationOnceEachAsync(_inputChannelList, currentUser).ConfigureAwait(false);

            StartTimersForInputChannels(currentUser);
        }

        private void SetInputChannelsInternal()
        {
            // Maps each mailbox key to the set of POP3 mail UIDs reported as known for that
            // mailbox.
            IDictionary<EmailEingangskanalKey, ISet<EmailUid>> knownPop3EmailUids = ExternalCommunicationService.GetKnownPop3EMailUids();

            // Reloads the list through its loader, so the UIDs below go to the channels the list
            // now yields.
            _inputChannelList.Initialize();
            foreach (InputChannelBase inputChannelBase in _inputChannelList)
            {
                // Only POP3 channels whose mailbox has an entry are seeded. Other channel types,
                // and mailboxes with no known UIDs, are left as built.
                if (inputChannelBase is Pop3InputChannel pop3InputChannel &&
                    knownPop3EmailUids.TryGetValue(inputChannelBase.AssociatedPostfachKey, out ISet<EmailUid> knownUids))
                {
                    pop3InputChannel.InitializeKnownMailUids(knownUids);
                }
            }

            // Clears the per-mailbox locks so that a mailbox registered by an earlier run can be
            // fetched again.
            RunningTasks.Clear();
        }

        internal void StartTimersForInputChannels(User currentUser)
        {
            // Stopping first means a repeated call leaves one timer per channel rather than two.
            // It also resets all sync times.
            StopTimersForInputChannels();

            // Channels with an interval of 0 or less get no timer and no sync-time entry, so they
            // only run when forced.
            foreach (var inputChannelBase in _inputChannelList.Where(inputChannel =>
                inputChannel.IntervalInMinutes > 0))
            {
                var timer = GetTimerFor(inputChannelBase, currentUser);

                // DateTime.MinValue marks a mailbox as never synced by a timed run. If two
                // channels share a mailbox key, TryAdd keeps the first value.
                _inputChannelSyncTimes.TryAdd(inputChannelBase.GetAssociatedPostfachKey(), DateTime.MinValue);
                _inputChannelTimers.TryAdd(inputChannelBase, timer);
            }
        }

        private async Task DoInputChannelSynchronizationOnceEachAsync(InputChannelList inputChannels, User currentUser)
        {
            // ToList takes a snapshot of the filtered channels before the awaits in the loop, and
            // each channel is awaited before the next starts. Because the runs are unforced, a
            // channel only fetches if its mailbox already has a sync-time entry.
            foreach (var channel in inputChannels
                         .Where(channel => channel.IntervalInMinutes > 0)
                         .ToList())
            {
                await GetAllMessagesFromChannelAsync(channel, false, currentUser).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// A due time of 0 fires the first tick as soon as the timer is created, then repeats every
        /// IntervalInMinutes * 60 * 1000 ms; 10 minutes gives 600000. The callback starts the async
        /// retrieval and does not wait for it, so a tick can arrive while an earlier run is still
        /// going. The wait loop and the lock in DoRetrievalAsync deal with that case.
        /// </summary>
        private Timer GetTimerFor(InputChannelBase inputChannel, User currentUser) =>
            new(state => InputChannelRetrievalCallbackAsync(inputChannel, currentUser).ConfigureAwait(false), inputChannel, 0, inputChannel.IntervalInMinutes * 60 * 1000);

        private async Task InputChannelRetrievalCallbackAsync(InputChannelBase inputChannel, User currentUser)
        {
            var tries = 0;
            // Waits while another run holds the mailbox's lock, for at most five one-second
            // delays. The check after the fifth delay sees tries as 4, so 4 > 3 and the tick ends
            // without fetching. If the lock is released sooner, the loop exits and the fetch
            // proceeds.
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
            // One timestamp serves both the due check and the recorded start time.
            DateTime now = DateTime.Now;

            // Unforced runs stop here when IsUpdateNeccessary says no, for example after the
            // timers were stopped and the sync-time entry removed.
            if (!force && !IsUpdateNeccessary(inputChannel, now))
            {
                return;
            }

            // Without a licence nothing is recorded or fetched, and this applies to forced runs
            // too.
            if (_ticketsystemRuntimeManager.IsTicketsystemLicensed())
            {
                // The start time is recorded before the lock check, so it is updated even when
                // DoRetrievalAsync returns early because the mailbox is busy.
                MarkInputChannelRunning(inputChannel, now);
                await DoRetrievalAsync(inputChannel, currentUser).ConfigureAwait(false);
            }
        }

        private async Task DoRetrievalAsync(InputChannelBase inputChannel, User currentUser)
        {
            // TryAdd acts as the atomic per-mailbox lock. A second run for the same mailbox
            // returns here and publishes no events.
            if (!RunningTasks.TryAdd(inputChannel.AssociatedPostfachKey, inputChannel.AssociatedPostfachKey))
            {
                return;
            }

            RaiseInputChannelCollectingStarted(inputChannel.AssociatedPostfachKey, inputChannel.PostfachName);
            try
            {
                // This mailbox's corrupt messages and tickets are purged before new mail is
                // fetched. Errors here are reported through the Failed event, the same way as
                // fetch errors.
                _ticketService.DeleteCorruptMessagesOfPostfach(inputChannel.AssociatedPostfachKey);
                await _ticketService.DeleteCorruptTicketsOfPostfachAsync(inputChannel.AssociatedPostfachKey)
                    .ConfigureAwait(false);

                // The progress callback publishes InputChannelCollectingUpdated with the numeric
                // value the channel reports.
                CreatedAndUpdatedTickets resultingTickets = await inputChannel
                    .GetNewMessagesAsync(RaiseInputChannelCollectingUpdated, currentUser).ConfigureAwait(false);

                if (resultingTickets.CreatedTickets.Any() || resultingTickets.UpdatedTickets.Any())
                {
                    // Only the updated ticket keys are loaded as aggregates, using the service's
                    // current user rather than the currentUser parameter. Created tickets are
                    // passed on as keys only.
                    ISet<TicketAggregate> ticketAggregates = _ticketService.GetTickets(
                        new HashSet<TicketKey>(resultingTickets.UpdatedTickets),
                        _userAccountService.CurrentUser, _anhangWhitelistAggregate);

                    if (resultingTickets.UpdatedTickets.Any())
                    {
                        var completeTickets = ticketAggregates.Where(x => resultingTickets.UpdatedTickets.Contains(x.Key));
                        _publisher.Publish(new TicketsChangedCompletelyMessage(new HashSet<TicketAggregate>(completeTickets)));
                    }
                    
                    // Queues the created keys, followed by the keys of the loaded updated tickets,
                    // for contact recognition as one list.
                    _ansprechpartnererkennungWorker.Push(resultingTickets.CreatedTickets
                        .Concat(ticketAggregates.Select(x => x.Key))
                        .ToList());
                }

                // Reached even when nothing was created or updated, so listeners get an Ended
                // event carrying a possibly empty result.
                MarkInputChannelEnded(inputChannel.AssociatedPostfachKey, resultingTickets, inputChannel.PostfachName);
            }
            catch (Exception exception)
            {
                // Any exception from cleanup, fetching or publishing is caught here. The lock is
                // released and a Failed event is published, so the exception does not propagate to
                // the timer or the caller.
                MarkInputChannelFailed(inputChannel.AssociatedPostfachKey, exception, inputChannel.PostfachName);
            }
        }

        private void MarkInputChannelRunning(InputChannelBase inputChannel, DateTime currentTime)
        {
            // Only mailboxes that already have a sync-time entry are updated. For others, such as
            // channels with an interval of 0, nothing is recorded.
            if (!_inputChannelSyncTimes.ContainsKey(inputChannel.GetAssociatedPostfachKey()))
            {
                return;
            }

            _inputChannelSyncTimes[inputChannel.GetAssociatedPostfachKey()] = currentTime;
        }

        private bool IsUpdateNeccessary(InputChannelBase inputChannel, DateTime now)
        {
            // Without an entry the result is false, so an unforced run needs
            // StartTimersForInputChannels to have registered the mailbox. With an entry, the gap
            // between the recorded time and now is compared with the channel interval in
            // milliseconds.
            if (!_inputChannelSyncTimes.TryGetValue(inputChannel.GetAssociatedPostfachKey(), out DateTime lastTime))
            {
                return false;
            }

            var diff = lastTime - now;
            return diff.TotalMilliseconds <= TimeSpan.FromMinutes(inputChannel.IntervalInMinutes).TotalMilliseconds;
        }

        private void MarkInputChannelEnded(EmailEingangskanalKey associatedPostfachKey,
            CreatedAndUpdatedTickets resultingTickets,
            string postfachName)
        {
            // The lock is released before Ended is published, so a listener reacting to the event
            // sees IsRunning without this mailbox.
            RunningTasks.TryRemove(associatedPostfachKey, out _);
            RaiseInputChannelCollectingEnded(associatedPostfachKey, postfachName, resultingTickets);
        }

        private void MarkInputChannelFailed(EmailEingangskanalKey associatedPostfachKey,
            Exception exception,
            string postfachName)
        {
            // Released before the Failed event, in the same order as the success path.
            RunningTasks.TryRemove(associatedPostfachKey, out _);
            RaiseInputChannelCollectingFailed(associatedPostfachKey, postfachName, exception);
        }

        private void RaiseInputChannelCollectingStarted(EmailEingangskanalKey inputChannelAssociatedPostfachKey,
            string postfachName)
        {
            _publisher.Publish(new InputChannelCollectingStarted(inputChannelAssociatedPostfachKey, postfachName));
        }

        private void RaiseInputChannelCollectingUpdated(EmailEingangskanalKey inputChannelAssociatedPostfachKey,
            double newValue)
        {
            _publisher.Publish(new InputChannelCollectingUpdated(inputChannelAssociatedPostfachKey, newValue));
        }

        private void RaiseInputChannelCollectingFailed(EmailEingangskanalKey associatedPostfachKey,
            string postfachName,
            Exception exception)
        {
            _publisher.Publish(new InputChannelCollectingFailed(associatedPostfachKey,
                postfachName,
                exception));
        }

        private void RaiseInputChannelCollectingEnded(EmailEingangskanalKey associatedPostfachKey,
            string postfachName,
            CreatedAndUpdatedTickets resultingTickets)
        {
            _publisher.Publish(new InputChannelCollectingEnded(associatedPostfachKey,
                postfachName,
                resultingTickets));
        }

        private async Task InvokeCleanupTasksAsync()
        {
            // Cleanup across all mailboxes, unlike the per-mailbox purge at the start of each
            // retrieval.
            _ticketService.DeleteCorruptMessagesOlderThanYesterday();
            await _ticketService.DeleteCorruptTicketsAsync().ConfigureAwait(false);
        }

        protected override void Dispose(bool disposing)
        {
            StopTimersForInputChannels();
        }
    }
}
