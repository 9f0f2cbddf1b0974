/*
 * Controller of a master-detail list: pairs one list controller for master rows with one for
 * detail rows, and exposes the master data source and a refresh.
 */
using System.ComponentModel;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;

namespace CYLATRO.Wawi.ListView.Contracts
{
    public interface IMasterDetailListViewController<TMaster, TDetail> : IContentController<IMasterDetailViewModel<TMaster, TDetail>>
        where TMaster : class, INotifyPropertyChanged
        where TDetail : class, INotifyPropertyChanged
    {
        IListViewController<TMaster> MasterListViewController { get; }

        IListViewController<TDetail> DetailListViewController { get; }

        IDataSource<TMaster> DataSource { get; set; }

        void RefreshData();
    }
}
