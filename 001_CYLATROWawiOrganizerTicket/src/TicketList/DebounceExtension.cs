/*
 * Rx operator that passes a value through at once when no window is open, keeps only the latest
 * arrival while the window lasts, and sends that value when a one-shot timer expires; every
 * arrival restarts the window. With 300 ms, A at 0, B at 100 and C at 200 give A at once and C
 * near 500 ms.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.TicketList
{
    using System;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using System.Threading;

    public static class DebounceExtension
    {
        public static IObservable<T?> InstantDebounce<T>(this IObservable<T?> observable, TimeSpan timeSpan) where T : class?
        {
            return Observable.Create<T?>(observer =>
            {
                var waitingForCallback = false;
                T? lastValue = null;

                // Created stopped (-1 ms due time and period); it only starts when Change is
                // called on an arrival, and its callback receives the observer as state.
                var timer = new Timer(state =>
                {
                    waitingForCallback = false;

                    if (lastValue is not null)
                    {
                        ((IObserver<T?>)state).OnNext(lastValue);
                    }
                }, observer, TimeSpan.FromMilliseconds(-1), TimeSpan.FromMilliseconds(-1));

                waitingForCallback = false;

                return new CompositeDisposable(timer, observable.Subscribe(next =>
                {
                    if (waitingForCallback)
                    {
                        lastValue = next;
                    }
                    else
                    {
                        observer.OnNext(next);
                        // Clearing lastValue means an expiry with no later arrival sends nothing.
                        lastValue = null;
                    }

                    waitingForCallback = true;
                    timer.Change(timeSpan, TimeSpan.FromMilliseconds(-1));
                }));
            });
        }
    }
}
