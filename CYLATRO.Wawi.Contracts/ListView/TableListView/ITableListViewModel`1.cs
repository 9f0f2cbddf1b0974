/*
 * Typed view model of a table list, with its data source, a settable selection list and a command
 * for removing the selected rows.
 */
using System.Windows.Input;

namespace CYLATRO.Wawi.ListView.Contracts.TableListView
{
    public interface ITableListViewModel<TItem> : ITableListViewModel
    {
        event EventHandler<SelectionChangedEventArgs<TItem>> ItemSelectionChanged;

        IEnumerable<TItem> DataSource { get; }

        IList<TItem> SelectedItems { get; set; }

        bool HasSelectedItems { get; }

        ICommand RemoveSelectedItemsCommand { get; }

        string DisplayName { get; set; }

        void SelectFirst();
    }
}
