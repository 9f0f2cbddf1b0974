/*
 * Keeps a stack of ticket keys that lack a contact person and works through it in batches using
 * the recognition service. InitializeAsync fills the stack on a thread-pool thread, Push adds more
 * keys, and ErkenneAnsprechpartnerFromWorkloadAsync, called by the scheduler's timer, empties it.
 * Each pass publishes KundenerkennungStarted, then a single KontaktErkanntMessage if any contacts
 * were found, and always finishes with KundenerkennungEnded.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Keys;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Events;

namespace CYLATRO.Wawi.Organizer.Ticket.Services.Vorgangserkennung {
    internal sealed class AnsprechpartnererkennungWorker : IAnsprechpartnererkennungWorker {

        public AnsprechpartnererkennungWorker(IMessageHub publisher, IAnsprechpartnerErkennungService ansprechpartnerErkennungService) {
            publisher.ArgumentNotNull(nameof(publisher));
            _publisher = publisher;
            _ansprechpartnerErkennungService = ansprechpartnerErkennungService;
            _workload = new ConcurrentStack<TicketKey>();
        }

        private void RefreshCurrentWorkload() {
            var ticketKeys = _ansprechpartnerErkennungService.GetTicketsOhneAnsprechpartner();
            Push(ticketKeys);
        }

        private void PushInternal(IList<TicketKey> ticketKeys) {
            // Null or new keys are dropped. Except then removes keys already on the stack and
            // duplicates within the input. For example, [5, 5, 7] with 7 already queued pushes
            // only 5.
            var workload = ticketKeys.Where(ticketKey => !ticketKey.IsNullOrNew()).Except(_workload).ToArray();
            if (workload.Any()) {
                _workload.PushRange(workload);
            }
        }

        public void Push(IList<TicketKey> ticketKeys) {
            ticketKeys.ArgumentNotNull(nameof(ticketKeys));
            if (ticketKeys.Any()) {
                PushInternal(ticketKeys);
            }
        }

        public async Task ErkenneAnsprechpartnerFromWorkloadAsync() {
            // This unlocked check is a cheap early exit. The lock below re-checks _isBusy, so only
            // one caller can set it and run a pass.
            if (_isBusy || _workload.IsEmpty) {
                return;
            }

            lock (_ansprechpartnerErkennungLocker) {
                if (_isBusy) {
                    return;
                }
                _isBusy = true;
            }

            try {
                _publisher.Publish(new KundenerkennungStarted());

                var erkannteAnsprechpartner = new List<ErkannterKontakt>();
                while (_workload.Any()) {
                    // A new array is used each round, and any slots beyond the popped count stay
                    // null. The Where below filters the batch before it reaches the service. For
                    // example, 1200 queued keys take three rounds of 500, 500 and 200.
                    var workload = new TicketKey[WorkloadPopSize];
                    // The stack pops the most recently pushed keys first.
                    var workLoadPopSize = _workload.TryPopRange(workload);
                    if (workLoadPopSize >= 1) {
                        var tickets = workload.Where(ticketKey => !ticketKey.IsNullOrNew()).ToList();
                        var erkannterAnsprechpartner =
                            await _ansprechpartnerErkennungService.ErkenneAnsprechpartnerAsync(tickets).ConfigureAwait(false);
                        erkannteAnsprechpartner.AddRange(erkannterAnsprechpartner);
                    }
                }

                if (erkannteAnsprechpartner.Any()) {
                    _publisher.Publish(new KontaktErkanntMessage(erkannteAnsprechpartner));
                }
            }
            finally {
                // _isBusy is reset in finally, so a failing service call does not block later
                // passes. The exception still reaches the scheduler.
                _isBusy = false;
                _publisher.Publish(new KundenerkennungEnded());
            }
        }

        public Task InitializeAsync() => Task.Run(() => RefreshCurrentWorkload());

        private const int WorkloadPopSize = 500;

        private readonly IMessageHub _publisher;
        private readonly ConcurrentStack<TicketKey> _workload;
        private readonly object _ansprechpartnerErkennungLocker = new object();
        private bool _isBusy;

        private readonly IAnsprechpartnerErkennungService _ansprechpartnerErkennungService;
    }
}
