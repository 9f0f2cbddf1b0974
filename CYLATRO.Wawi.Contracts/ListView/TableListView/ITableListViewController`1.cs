/*
 * A single contract for a typed table list that covers its data, selection, validation, refresh,
 * add and remove, and layout loading and saving, while ViewModel exposes the bound state.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Mvvm.Validation;

namespace CYLATRO.Wawi.ListView.Contracts.TableListView
{
    /// <summary>
    /// Controls a table list of TItem: items, selection, validation, sort order and the user's layout.
    /// </summary>
    public interface ITableListViewController<TItem> : ISortableListView
    {
        event EventHandler<SelectionChangedEventArgs<TItem>> ItemSelectionChanged;

        ITableListViewModel<TItem> ViewModel { get; }

        IEnumerable<TItem> DataSource { get; set; }

        /// <summary>
        /// Takes a row and a field name and returns whether that cell may be edited, in the same
        /// shape the untyped view model exposes.
        /// </summary>
        Func<object, string, bool> AllowEditingCellWhen { get; set; }

        void AddValidationRule(IValidationRule validationRule);

        bool ValidateData();

        bool ValidateData(IValidator validator);

        void LoadListViewLayout(TableListViewLayout listViewLayout);

        Task LoadListViewLayoutAsync(ListViewLayoutKey listViewLayoutKey, BenutzerKey benutzerKey);

        Task LoadListViewLayoutAsync(ListViewLayoutKey listViewLayoutKey, BenutzerKey benutzerKey, string defaultFormattingString);

        /// <summary>
        /// These overloads take the signed-in user in place of an explicit BenutzerKey.
        /// </summary>
        Task LoadListViewLayoutForCurrentUserAsync(ListViewLayoutKey listViewLayoutKey);

        Task LoadListViewLayoutForCurrentUserAsync(ListViewLayoutKey listViewLayoutKey, string defaultFormattingString);

        Task SaveCurrentUserLayoutAsync();

        Task SaveListViewLayoutForCurrentUserAsync();

        void SelectFirst();

        void Select(IEnumerable<TItem> items);

        void Select(TItem item);

        void Select(Func<TItem, bool> predicate);

        void RefreshData();

        void RefreshData(bool keepSelection);

        /// <summary>
        /// The comparer decides which refreshed rows count as the previously selected ones;
        /// TableListViewItemEqualityComparer compares by [Key] properties and falls back to Equals.
        /// </summary>
        void RefreshData(bool keepSelection, IEqualityComparer<TItem> equalityComparer);

        void RefreshData(bool keepSelection, TableListViewItemEqualityComparer<TItem> equalityComparer);

        /// <summary>
        /// The async overloads mirror the synchronous refreshes and take a cancellation token that
        /// defaults to none.
        /// </summary>
        Task RefreshDataAsync(CancellationToken cancellationToken = default);

        Task RefreshDataAsync(bool keepSelection, CancellationToken cancellationToken = default);

        Task RefreshDataAsync(bool keepSelection, IEqualityComparer<TItem> equalityComparer, CancellationToken cancellationToken = default);

        Task RefreshDataAsync(bool keepSelection, TableListViewItemEqualityComparer<TItem> equalityComparer, CancellationToken cancellationToken = default);

        void Add(TItem item);

        /// <summary>
        /// selectItemAfterAdd chooses whether the added item becomes the selection.
        /// </summary>
        void Add(TItem item, bool selectItemAfterAdd);

        void AddRange(IEnumerable<TItem> items);

        bool Remove(TItem item);

        bool RemoveRange(IEnumerable<TItem> items);
    }
}
