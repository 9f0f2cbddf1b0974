/*
 * Typed selection synchronizer that adds TItem selection and reports changes as before and after
 * lists.
 */
namespace CYLATRO.Wawi.ListView.Contracts.Selection
{
    public interface ISelectionSynchronizer<TItem> : ISelectionSynchronizer
    {
        event EventHandler<ItemSelectionChangedEventArgs<TItem>> ItemSelectionChanged;

        IReadOnlyList<TItem> SelectedItems { get; }
    }
}
