using System.Collections.ObjectModel;
using CYLATRO_Wawi_Organizer_Ticket = CYLATRO.Wawi.Organizer.Ticket.Core.CYLATRO_Wawi_Organizer_Ticket;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.NavBarGroup;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.LabelTree
{
    /// <summary>
    /// Stellt den ViewModel dar für das <see cref="LabelTreeView"/>
    /// </summary>
    public class LabelTreeViewModel : WawiViewModelBase
    {
        /// <summary>
        /// Backs IsLabelTreeLoadingPanelVisible; raised through SetField so the view's loading
        /// panel follows changes while the tree loads.
        /// </summary>
        private bool _isLabelTreeLoadingPanelVisible;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="LabelTreeViewModel"/>-Klasse.
        /// </summary>
        public LabelTreeViewModel(Mvvm.DataSource.ObservableDataSource<HierarchicalLabelViewModel> labels, LabelTreeCommands commands)
        {
            // The same data source instance is kept, so the tree reflects later changes made to it
            // by whoever owns it.
            this.Labels = labels;
            this.Commands = commands;
        }

        /// <summary>
        /// Ruft die Bezeichnungen der Ticketaufgaben ab.
        /// </summary>
        public Mvvm.DataSource.ObservableDataSource<HierarchicalLabelViewModel> Labels { get; }

        /// <summary>
        /// Wird beim Laden des Labelbaums die LoadingPanel angezeigt
        /// </summary>
        public bool IsLabelTreeLoadingPanelVisible
        {
            get => this._isLabelTreeLoadingPanelVisible;

            // SetField raises the change notification the view binds to for showing or hiding the
            // loading panel.
            set => SetField(ref this._isLabelTreeLoadingPanelVisible, value);
        }

        /// <summary>
        /// Ruft die Commands für den LabeltreeView ab.
        /// </summary>
        public LabelTreeCommands Commands { get; }

        /// <summary>
        /// The selected labels
        /// </summary>
        public ObservableCollection<HierarchicalLabelViewModel> SelectedLabels { get; set; } =
            new ObservableCollection<HierarchicalLabelViewModel>();
    }
}
