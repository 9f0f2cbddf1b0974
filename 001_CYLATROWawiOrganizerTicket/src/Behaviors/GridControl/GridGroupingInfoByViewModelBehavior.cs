/*
 * Applies grouping requests that arrive as GridGroupingRequestedMessage on the message hub to the
 * attached DevExpress grid. The constructor resolves the hub, SubscribeForEvents registers the
 * handler and keeps its token, and UnsubscribeFromEvents releases every stored token. An empty
 * request ungroups the grid, a one-entry request regroups by the named column, and a request with
 * more than one entry leaves the grid unchanged.
 */
using DevExpress.Xpf.Grid;
using Easy.MessageHub;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Messages;
using CYLATRO.Wawi.Style.Behaviors;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CYLATRO.Wawi.Organizer.Ticket.Behaviors.GridControl
{
    public class GridGroupingInfoByViewModelBehavior : BehaviorBase<DevExpress.Xpf.Grid.GridControl>
    {
        private readonly IMessageHub _publisher;
        /// <summary>
        /// Holds the tokens returned by Subscribe, because Unsubscribe needs a token to remove a
        /// handler.
        /// </summary>
        private readonly List<Guid> _messageBusSubscriptions = new List<Guid>();

        public GridGroupingInfoByViewModelBehavior()
        {
            var instanceResolver = new InstanceResolver();
            _publisher = instanceResolver.GetInstance<IMessageHub>();
        }

        protected override void SubscribeForEvents(DevExpress.Xpf.Grid.GridControl target)
        {
            _messageBusSubscriptions.Add(_publisher.Subscribe<GridGroupingRequestedMessage>(SortingInfoOnCollectionChanged));
            base.SubscribeForEvents(target);
        }

        protected override void UnsubscribeFromEvents(DevExpress.Xpf.Grid.GridControl target)
        {
            foreach (var subscription in _messageBusSubscriptions)
            {
                _publisher.Unsubscribe(subscription);
            }
            // Clearing the tokens means a later attach starts with an empty list, so tokens that
            // were already released are not unsubscribed a second time.
            _messageBusSubscriptions.Clear();
            base.UnsubscribeFromEvents(target);
        }

        private void SortingInfoOnCollectionChanged(GridGroupingRequestedMessage gridGroupingRequestedMessage)
        {
            if (gridGroupingRequestedMessage.GroupingInfo.IsEmpty())
            {
                // The && stops the check early, so the Single lookup runs only when exactly one
                // group is active.
                if (AssociatedObject.GroupCount == 1 &&
                    !AssociatedObject.Columns.Single(gridColumn => gridColumn.IsGrouped).FieldName.IsNullOrEmpty())
                {
                    AssociatedObject.ClearGrouping();
                }
            }
            else if (gridGroupingRequestedMessage.GroupingInfo.Count == 1)
            {
                // The old grouping is removed first, so the requested column ends up as the only
                // group.
                AssociatedObject.ClearGrouping();
                if (!string.IsNullOrEmpty(gridGroupingRequestedMessage.GroupingInfo[0].FieldName))
                {
                    var gridColumn = (from GridColumn c in AssociatedObject.Columns
                                     where c.FieldName == gridGroupingRequestedMessage.GroupingInfo[0].FieldName
                                     select c).FirstOrDefault();

                    // If no column has the requested field name, the grid stays ungrouped after
                    // the clear above.
                    if (gridColumn != null)
                    {
                        AssociatedObject.GroupBy(gridColumn, gridGroupingRequestedMessage.SortDirection, false);
                    }
                }
            }
        }
    }
}
