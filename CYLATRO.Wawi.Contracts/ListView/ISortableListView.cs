namespace CYLATRO.Wawi.ListView.Contracts
{
    public interface ISortableListView
    {
        event EventHandler SortInfoChanged;

        /// <summary>
        /// Replaces the whole sort order.
        /// </summary>
        void SortDataBy(params SortInfo[] sortInfos);

        IList<SortInfo> GetSortInfo();
    }
}
