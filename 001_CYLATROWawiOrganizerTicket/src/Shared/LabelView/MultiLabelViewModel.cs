/*
 * Wraps a shared data source of labels and exposes whether their container is shown: Visible when
 * at least one label is present, Collapsed when the source is empty. A subscription to
 * DataSourceItemsChanged makes bindings re-read ContainerVisibility after each change.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.LabelView
{
    using CYLATRO.Mvvm.DataSource;
    using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
    using System;
    using System.Linq;
    using System.Windows;

    public class MultiLabelViewModel : WawiViewModelBase
    {
        public MultiLabelViewModel(ObservableDataSource<LabelViewModel> itemsSource)
        {
            Items = itemsSource;
            // The subscription is never removed, so the data source keeps a reference to this view
            // model for as long as the source lives.
            Items.DataSourceItemsChanged += OnDatasourceChanged;
        }

        private void OnDatasourceChanged(object sender, EventArgs e)
        {
            RaisePropertyChanged(nameof(ContainerVisibility));
        }

        public ObservableDataSource<LabelViewModel> Items { get; }

        public Visibility ContainerVisibility
        {
            get
            {
                return Items.Any() ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
}
