/*
 * A Grid that places each child ContentPresenter holding a TicketItemViewModel in its own row.
 * Collapsed items get an Auto row, while expanded items get a fixed pixel row sized from the
 * available height minus 60 pixels per reserved header. The rows are rebuilt whenever
 * AvailableLayoutHeight changes and whenever TicketItemsDisplayList calls the internal
 * ConstructTicketListLayout after a collection or collapse change.
 * MinimumAmountOfTicketHeadersVisible decides how many headers the expanded height leaves room
 * for.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails
{
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    public class TicketItemsDisplayContainer : Grid
    {
        public static readonly DependencyProperty MinimumAmountOfTicketHeadersVisibleProperty =
            DependencyProperty.Register(
                nameof(MinimumAmountOfTicketHeadersVisible),
                typeof(int),
                typeof(TicketItemsDisplayContainer),
                new PropertyMetadata(0));

        public static readonly DependencyProperty AvailableLayoutHeightProperty =
            DependencyProperty.Register(
                nameof(AvailableLayoutHeight),
                typeof(double),
                typeof(TicketItemsDisplayContainer),
                new PropertyMetadata(0.0, HandleAvailableLayoutHeightChanged));

        public double AvailableLayoutHeight
        {
            get => (double)this.GetValue(AvailableLayoutHeightProperty);
            set => this.SetValue(AvailableLayoutHeightProperty, value);
        }

        public int MinimumAmountOfTicketHeadersVisible
        {
            get => (int)this.GetValue(MinimumAmountOfTicketHeadersVisibleProperty);
            set => this.SetValue(MinimumAmountOfTicketHeadersVisibleProperty, value);
        }

        internal void ConstructTicketListLayout()
        {
            this.ConstructTicketListLayout(AvailableLayoutHeight);
        }

        /// <summary>
        /// Runs on every change of AvailableLayoutHeight, using the new value that the property
        /// already holds.
        /// </summary>
        private static void HandleAvailableLayoutHeightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var container = (TicketItemsDisplayContainer)d;

            container.ConstructTicketListLayout(container.AvailableLayoutHeight);
        }

        private void ConstructTicketListLayout(double layoutHeight)
        {
            // Layout is skipped until a real height exists. NaN fails the < 1 test, but
            // double.Equals treats NaN as equal to NaN, so the second check catches it.
            if (layoutHeight < 1 || layoutHeight.Equals(double.NaN))
            {
                return;
            }
            
            var container = this;
            var contentPresenters = container.Children.OfType<ContentPresenter>().ToList();
            var minimumVisibleTicketItems = this.MinimumAmountOfTicketHeadersVisible;
            // Takes the smaller of the presenter count and the minimum, less one. With 5
            // presenters and a minimum of 3 this gives 2, and with 2 presenters and a minimum of 3
            // it gives 1.
            var minimumVisibleContentPresenter = (contentPresenters.Count >= minimumVisibleTicketItems
                ? minimumVisibleTicketItems
                : contentPresenters.Count) - 1;
            // Each reserved header counts as 60 pixels. For 2 reserved headers and a height of
            // 500, the expanded row gets 500 - 120 + 1 = 381 pixels. With the default minimum of 0
            // the count is -1, so the row gets 61 pixels more than the available height.
            var headerHeightSum = minimumVisibleContentPresenter * 60;
            var expandedItemsHeight = (layoutHeight - headerHeightSum) + 1;

            // If the height cannot cover the reserved headers, the existing rows are left as they
            // were.
            if (expandedItemsHeight < 1)
            {
                return;
            }

            // A count of 0, from one presenter or a minimum of 1, also keeps the previous rows.
            if (minimumVisibleContentPresenter == 0)
            {
                return;
            }
         
            // Rows are rebuilt from scratch each time. Children that are not ContentPresenters, or
            // whose DataContext is not a TicketItemViewModel, get no row and keep their old
            // Grid.Row value.
            container.RowDefinitions.Clear();
            var currentRowStart = 0;
          
            foreach (var contentPresenter in contentPresenters)
            {
                if (contentPresenter.DataContext is TicketItemViewModel model)
                {
                    if (model.IsCollapsed)
                    {
                        container.RowDefinitions.Add(new RowDefinition {Height = GridLength.Auto});
                    }
                    else
                    {
                        container.RowDefinitions.Add(new RowDefinition
                            {Height = new GridLength(expandedItemsHeight, GridUnitType.Pixel)});
                    }

                    // Rows are given out in Children order, and each item gets a 1-pixel gap below
                    // it.
                    SetRow(contentPresenter, currentRowStart++);
                    contentPresenter.Margin = new Thickness(0, 0, 0, 1);
                }
            }
        }
    }
}
