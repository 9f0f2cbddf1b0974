/*
 * Event data of IListViewModel.DataSourceChanged: holds the data source being replaced and the one
 * replacing it, both fixed at construction.
 */
using CYLATRO.Mvvm.DataSource;

namespace CYLATRO.Wawi.ListView.Contracts
{
    public sealed class DataSourceChangedEventArgs : EventArgs
    {
        public DataSourceChangedEventArgs(IDataSource oldDataSource, IDataSource newDataSource)
        {
            OldDataSource = oldDataSource;
            NewDataSource = newDataSource;
        }

        public IDataSource OldDataSource { get; }

        public IDataSource NewDataSource { get; }
    }
}
