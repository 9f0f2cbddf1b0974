namespace CYLATRO.Wawi.ListView.Contracts.TableListView
{
    public sealed class SelectionChangedEventArgs<TItem> : EventArgs
    {
        public SelectionChangedEventArgs(IReadOnlyList<TItem> selectedItems)
        {
            SelectedItems = selectedItems;
        }

        /// <summary>
        /// A copy of the selection after the change.
        /// </summary>
        public IReadOnlyList<TItem> SelectedItems { get; }
    }
}
