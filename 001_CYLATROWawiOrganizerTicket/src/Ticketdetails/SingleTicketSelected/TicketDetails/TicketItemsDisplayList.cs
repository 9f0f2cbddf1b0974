/*
 * An ItemsControl that keeps its TicketItemsDisplayContainer's rows in step with the data. It
 * subscribes to the items source's CollectionChanged and to PropertyChanged of every
 * TicketItemViewModel in that source. On any collection change or IsCollapsed change, it asks the
 * first such container in its visual tree to rebuild on the UI thread. Both kinds of subscription
 * are tracked in lists so they can be removed when the source changes or the control unloads.
 * After the first Unloaded event, new items sources are ignored.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using CYLATRO.Shared.Threading;
    using CYLATRO.WPF.Extensions;

    public sealed class TicketItemsDisplayList : ItemsControl
    {
        /// <summary>
        /// Set on the first unload and never cleared here, so a control that is loaded again no
        /// longer follows source changes.
        /// </summary>
        private bool _isUnloaded;
        private readonly List<TicketItemViewModel> _currentObservations = new List<TicketItemViewModel>();
        /// <summary>
        /// Holds at most one collection, because every source change empties it before adding the
        /// new source.
        /// </summary>
        private readonly List<INotifyCollectionChanged> _currentListObservations = new List<INotifyCollectionChanged>();

        public TicketItemsDisplayList()
        {
            this.Unloaded += this.OnUnloaded;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            this._isUnloaded = true;
            // The handler detaches itself, so the teardown runs only once.
            this.Unloaded -= this.OnUnloaded;
            this.SuspendObserveAllItemsForCollapse(this._currentObservations);
            this.SuspendObserveCollectionChanges();

            // The current source is also unsubscribed directly, besides the tracked list.
            if (this.ItemsSource is INotifyCollectionChanged incc)
            {
                incc.CollectionChanged -= this.HandleItemsSourceCollectionChanged;
            }
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            if (this._isUnloaded)
            {
                return;
            }

            this.SuspendObserveCollectionChanges();

            if (newValue != null)
            {
                if (newValue is INotifyCollectionChanged incc)
                {
                    this._currentListObservations.Add(incc);
                    // Removing before adding keeps the handler from being attached twice when the
                    // same collection is set again.
                    incc.CollectionChanged -= this.HandleItemsSourceCollectionChanged;
                    incc.CollectionChanged += this.HandleItemsSourceCollectionChanged;
                }
            }

            // Items are observed even when the new source is a plain, non-observable list, but in
            // that case only for the items present now.
            this.ObserveCurrentCollectionForCollapse();
            this.UpdateGridLayout();
        }

        private void SuspendObserveCollectionChanges()
        {
            this._currentListObservations.ForEach(l => l.CollectionChanged -= this.HandleItemsSourceCollectionChanged);
            this._currentListObservations.Clear();
        }

        private void SuspendObserveAllItemsForCollapse(List<TicketItemViewModel> ticketItems)
        {
            // Iterates over a copy, because callers pass _currentObservations itself and the loop
            // removes from it.
            foreach (var ticketItem in ticketItems.ToList())
            {
                ticketItem.PropertyChanged -= this.HandleTicketItemViewModelPropertyChanged;
                this._currentObservations.Remove(ticketItem);
            }
        }

        private void StartObserveAllItemsForCollapse(List<TicketItemViewModel> ticketItems)
        {
            foreach (var ticketItem in ticketItems)
            {
                this._currentObservations.Add(ticketItem);
                // The remove-then-add pattern prevents a double subscription when an item appears
                // in the source twice.
                ticketItem.PropertyChanged -= this.HandleTicketItemViewModelPropertyChanged;
                ticketItem.PropertyChanged += this.HandleTicketItemViewModelPropertyChanged;
            }
        }

        private void HandleTicketItemViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes, such as ContentPreview, do not trigger a layout rebuild.
            if (e.PropertyName == nameof(TicketItemViewModel.IsCollapsed))
            {
                this.UpdateGridLayout();
            }
        }

        private void HandleItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any collection action, including a reset, resubscribes to every current item rather
            // than only to the ones added or removed.
            this.ObserveCurrentCollectionForCollapse();
            this.UpdateGridLayout();
        }

        private void ObserveCurrentCollectionForCollapse()
        {
            this.SuspendObserveAllItemsForCollapse(this._currentObservations);

            if (this.ItemsSource != null)
            {
                // Items that are not TicketItemViewModel instances are skipped.
                this.StartObserveAllItemsForCollapse(this.ItemsSource.OfType<TicketItemViewModel>().ToList());
            }
        }

        private void UpdateGridLayout()
        {
            // The grid's rows are only touched on the UI thread. If no TicketItemsDisplayContainer
            // has been created in the visual tree yet, the ?. skips the call.
            ExecuteAction.OnUIThread(() =>
            {
                this.FindVisualChildren<TicketItemsDisplayContainer>()
                    .FirstOrDefault()?.ConstructTicketListLayout();
            });
        }
    }
}
