using CYLATRO_Wawi_Organizer_Ticket = CYLATRO.Wawi.Organizer.Ticket.Core.CYLATRO_Wawi_Organizer_Ticket;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.NavBarGroup;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.LabelTree.EditLabelDialog
{
    /// <summary>
    /// Stellt ein ViewModel für den <see cref="EditLabelDialogController"/> dar.
    /// </summary>
    public sealed class EditLabelDialogViewModel : WawiViewModelBase
    {
        private HierarchicalLabelViewModel _selectedParent;

        private bool _useParent;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="EditLabelDialogViewModel"/>-Klasse.
        /// </summary>
        public EditLabelDialogViewModel()
        {
        }

        /// <summary>
        /// Gets the potential parent labels.
        /// </summary>
        /// <value>
        /// The potential parent labels.
        /// </value>
        public ObservableDataSource<HierarchicalLabelViewModel> PotentialParentLabels { get; internal set; }

        /// <summary>
        /// Ruft den ausgewählten Übergeordnet Bezeichnung ab.
        /// </summary>
        public HierarchicalLabelViewModel SelectedParent
        {
            get => this._selectedParent;

            set
            {
                SetField(ref this._selectedParent, value);

                // Keeps LabelToEdit.ParentKey in step with the selection; null maps to NoParent.
                // LabelToEdit must already be set before this setter runs, or it throws.
                this.LabelToEdit.ParentKey = value == null ? LabelKey.NoParent.Identifier : value.Key.Identifier;
            }
        }

        /// <summary>
        /// Ruft das zu bearbeitende Label ab oder legt es fest.
        /// </summary>
        public EditLabelViewModel LabelToEdit { get; set; }

        /// <summary>
        /// Ruft ab, ob ein Übergeordnete Bezeichnung im neuen Label verwendet werden soll.
        /// </summary>
        public bool UseParent
        {
            get => this._useParent;

            set
            {
                // Turning the parent option off clears the parent, so no stale parent key is
                // saved.
                SetField(ref this._useParent, value);

                // Zuruecksetzen, falls nicht verwendet werden, z.B wenn wieder entfernt.
                if (!value)
                {
                    this.SelectedParent = null;
                }
            }
        }
    }
}
