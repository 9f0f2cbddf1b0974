/*
 * Event data for one selection change, holding both the selection before it and the selection
 * after it.
 */
namespace CYLATRO.Wawi.ListView.Contracts.Selection
{
    public sealed class ItemSelectionChangedEventArgs<TItem> : EventArgs
    {
        public ItemSelectionChangedEventArgs(IReadOnlyList<TItem> itemsSelectedBefore, IReadOnlyList<TItem> itemsSelectedAfter)
        {
            // Both lists are stored as passed, so handlers see the instances the raiser handed in.
            ItemsSelectedBefore = itemsSelectedBefore;
            ItemsSelectedAfter = itemsSelectedAfter;
        }

        public IReadOnlyList<TItem> ItemsSelectedBefore { get; }

        public IReadOnlyList<TItem> ItemsSelectedAfter { get; }
    }
}
