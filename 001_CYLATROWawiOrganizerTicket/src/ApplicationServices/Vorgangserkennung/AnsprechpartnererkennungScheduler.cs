namespace CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Vorgangserkennung
{
    using System;
    using System.Diagnostics;
    using System.Threading;
    using global::CYLATRO.Wawi.Organizer.Ticket.Contracts.Vorgangserkennung;

    internal class AnsprechpartnererkennungScheduler : IAnsprechpartnererkennungScheduler, IDisposable
    {
        private Timer _timer;

        public void Start(int period, IAnsprechpartnererkennungWorker ansprechpartnererkennungWorker)
        {
            // async void is needed to match the timer callback signature, so an exception from the
            // worker is caught and traced here instead of escaping to the thread pool.
            async void TimerCallback(object unknown)
            {
                try
                {
                    await ansprechpartnererkennungWorker.ErkenneAnsprechpartnerFromWorkloadAsync().ConfigureAwait(true);
                }
                catch (Exception ex)
                {
                    Trace.TraceError(ex.ToString());
                }
            }

            // A due time of 0 runs the first job immediately. After that it runs every period
            // milliseconds even if the previous run has not finished, and calling Start again
            // replaces the timer without disposing the old one.
            _timer = new Timer(TimerCallback, null, 0, period);
        }

        public void Dispose()
        {
            this._timer?.Dispose();
        }
    }
}
