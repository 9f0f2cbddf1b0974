/*
 * An ItemsControl that rebuilds the layout of its TicketItemsDisplayContainer in two cases: when
 * its source collection changes, and when any TicketItemViewModel's IsCollapsed changes.
 * _currentObservations records every item currently subscribed. Each re-observe first unsubscribes
 * all recorded items and then subscribes the items now in ItemsSource, so handlers are not
 * attached twice. For example, if a source of 3 items gets a fourth added, all 3 are detached and
 * then 4 are attached.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Controls;
using CYLATRO.WPF.Extensions;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails
{

    public sealed class TicketItemsDisplayList : ItemsControl
    {
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            // The old collection is detached so that, once it is replaced, it can no longer
            // trigger layout rebuilds.
            if (oldValue is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= HandleItemsSourceCollectionChanged;

            if (newValue is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += HandleItemsSourceCollectionChanged;

            ObserveCurrentCollectionForCollapse();

            UpdateGridLayout();
        }

        private void SuspendObserveAllItemsForCollapse(List<TicketItemViewModel> ticketItems)
        {
            // The list is copied first because the caller passes _currentObservations itself.
            // Removing from a List while enumerating it would throw InvalidOperationException.
            foreach (var ticketItem in ticketItems.ToList())
            {
                ticketItem.PropertyChanged -= HandleTicketItemViewModelPropertyChanged;
                _currentObservations.Remove(ticketItem);
            }
        }

        private void StartObserveAllItemsForCollapse(List<TicketItemViewModel> ticketItems)
        {
            foreach (var ticketItem in ticketItems)
            {
                _currentObservations.Add(ticketItem);
                ticketItem.PropertyChanged += HandleTicketItemViewModelPropertyChanged;
            }
        }

        private void HandleTicketItemViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only IsCollapsed triggers a rebuild; other property changes on an item are ignored.
            if (e.PropertyName == nameof(TicketItemViewModel.IsCollapsed))
                UpdateGridLayout();
        }

        private void HandleItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ObserveCurrentCollectionForCollapse();

            UpdateGridLayout();
        }

        private void ObserveCurrentCollectionForCollapse()
        {
            SuspendObserveAllItemsForCollapse(_currentObservations);

            if (ItemsSource != null)
            {
                // OfType skips any items that are not TicketItemViewModel, so only those are
                // observed.
                StartObserveAllItemsForCollapse(ItemsSource.OfType<TicketItemViewModel>().ToList());
            }
        }

        private void UpdateGridLayout()
        {
            // SingleOrDefault returns null when no container is in the visual tree yet, in which
            // case nothing is rebuilt. It throws if more than one container is found.
            var container = this.FindVisualChildren<TicketItemsDisplayContainer>().SingleOrDefault();

            container?.ConstructTicketListLayout();
        }

        private readonly List<TicketItemViewModel> _currentObservations = new List<TicketItemViewModel>();
    }
}
