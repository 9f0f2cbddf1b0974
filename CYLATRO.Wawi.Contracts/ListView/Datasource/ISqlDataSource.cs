using System.Collections;
using System.Collections.Specialized;
using DevExpress.Data.Filtering;

namespace CYLATRO.Wawi.ListView.Contracts.Datasource
{
    /// <summary>
    /// A list whose rows are loaded page by page from the database; sorting, filtering and the
    /// selected columns are applied by the query, not in the grid.
    /// </summary>
    public interface ISqlDataSource : IEnumerable, INotifyCollectionChanged
    {
        /// <summary>
        /// Raised with true when a load starts and with false when it ends.
        /// </summary>
        event EventHandler<bool> IsLoadingChanged;

        int Count { get; }

        /// <summary>
        /// True while further pages can be fetched.
        /// </summary>
        bool HasNext { get; }

        void SetColumns(IList<string> columns);

        /// <summary>
        /// Returns whether the sort order changed.
        /// </summary>
        bool SetSortInfo(IList<SortColumn> sortColumns);

        void SetFilterCriteria(CriteriaOperator filterCriteria);

        /// <summary>
        /// Loads the first page again with the current columns, sort order and filter.
        /// </summary>
        Task RefreshDataAsync();

        Task FetchNextAsync();
    }
}
