using System.ComponentModel;

namespace CYLATRO.Wawi.ListView.Contracts.Selection
{
    /// <summary>
    /// Keeps the selection between a list view model and the grid showing it: the model side asks
    /// for selections (RequestChangeItemSelection), the grid reports what is selected
    /// (SynchronizeWith). Requests made while no grid listens are kept until one replays them.
    /// </summary>
    public interface ISelectionSynchronizer : INotifyPropertyChanged
    {
        event EventHandler<ItemSelectionRequestEventArgs> RequestChangeItemSelection;

        IReadOnlyList<object> SelectedObjects { get; }

        void SynchronizeWith(IReadOnlyList<object> selectedObjects);

        IReadOnlyCollection<ItemSelectionRequestEventArgs> GetUnhandledSelectionRequests();

        void ClearUnhandledQueue();

        void SelectFirst();

        void SelectLast();

        void SelectAll();

        void UnSelectAll();

        void Select(IReadOnlyList<object> items);

        void SelectItemByVisibleFieldValue(string idFieldName, object value);
    }
}
