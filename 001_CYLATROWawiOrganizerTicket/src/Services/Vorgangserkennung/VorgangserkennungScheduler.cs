/*
 * Runs the Vorgang recognition worker on a timer that fires at once and then every period
 * milliseconds. Start does nothing when the worker reports recognition as disabled. In that case
 * _timer stays null, which the null-conditional in Dispose allows.
 */
using System;
using System.Threading;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;

namespace CYLATRO.Wawi.Organizer.Ticket.Services.Vorgangserkennung {
    internal class VorgangserkennungScheduler : IVorgangserkennungScheduler {
        
        public void Dispose() {
            _timer?.Dispose();
        }

        public void Start(int period, IVorgangserkennungWorker vorgangserkennungWorker) {
            if (!vorgangserkennungWorker.IsVorgangserkennungEnabled()) {
                return;
            }

            _timer = new Timer(
                async _ => {
                    try {
                        await vorgangserkennungWorker.ErkenneVorgaengeFromWorkloadAsync().ConfigureAwait(true);
                    } catch (Exception) {
                        // A failed pass is retried on the next period.
                    }
                },
                null,
                0,
                period
            );
        }

        private Timer _timer;
    }
}
