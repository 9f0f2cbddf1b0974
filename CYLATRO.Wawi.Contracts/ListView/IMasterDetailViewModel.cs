using System.ComponentModel;

namespace CYLATRO.Wawi.ListView.Contracts
{
    public interface IMasterDetailViewModel<TMaster, TDetail>
        where TMaster : class, INotifyPropertyChanged
        where TDetail : class, INotifyPropertyChanged
    {
        IListViewModel<TMaster> MasterListViewModel { get; }

        IListViewModel<TDetail> DetailListViewModel { get; }

        /// <summary>
        /// The master member that leads to the detail rows.
        /// </summary>
        string DetailMemberPath { get; set; }
    }
}
