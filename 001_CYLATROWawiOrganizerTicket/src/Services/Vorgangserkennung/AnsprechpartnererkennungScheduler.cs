/*
 * Runs the contact-person recognition worker on a System.Threading.Timer. Start fires the first
 * pass at once (due time 0) and then every period milliseconds, and Dispose stops the timer.
 * Overlapping ticks are possible, and the worker's busy flag turns them into no-ops.
 */
using System;
using System.Diagnostics;
using System.Threading;
using CYLATRO.Wawi.Organizer.Ticket.Contracts.Vorgangserkennung;

namespace CYLATRO.Wawi.Organizer.Ticket.Services.Vorgangserkennung {
    internal class AnsprechpartnererkennungScheduler : IAnsprechpartnererkennungScheduler {

        public void Start(int period, IAnsprechpartnererkennungWorker ansprechpartnererkennungWorker) {
            _timer = new Timer(
                async _ => {
                    try {
                        await ansprechpartnererkennungWorker.ErkenneAnsprechpartnerFromWorkloadAsync().ConfigureAwait(true);
                    }
                    catch (Exception ex) {
                        // The callback is an async lambda on a TimerCallback, so exceptions are
                        // caught and traced here rather than left to escape the timer thread.
                        Trace.TraceError(ex.ToString());
                    }
                },
                null,
                0,
                period
            );
        }

        public void Dispose() {
            _timer?.Dispose();
        }

        private Timer _timer;
    }
}
