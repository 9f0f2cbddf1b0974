/*
 * Dialog state for creating or editing a group: the group being edited, the list of possible
 * parents, the chosen parent and whether a parent is used at all. SelectedParent and UseParent are
 * coupled, and both write through to GruppeToEdit.ParentKey, so GruppeToEdit has to be assigned
 * before either is changed.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.GruppenTree.EditGruppeDialog
{
    using CYLATRO.Mvvm.DataSource;
    using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
    using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;

    public sealed class EditGruppeDialogViewModel : WawiViewModelBase
    {
        public CheckableGruppeViewModel SelectedParent
        {
            get => _selectedParent;
            set
            {
                SetField(ref _selectedParent, value);
                // Writes the chosen group's key, or null when the selection is cleared, into the
                // edited group; this throws if GruppeToEdit has not been set yet.
                GruppeToEdit.ParentKey = value?.GruppeKey;
            }
        }

        /// <summary>
        /// Enthält die UI-ViewModels der potentiellen übergeordneten Gruppen
        /// </summary>
        public ObservableDataSource<CheckableGruppeViewModel> PotentialParentGruppen { get; internal set; }
        public EditGruppeViewModel GruppeToEdit
        {
            get => _gruppeToEdit;
            internal set => SetField(ref _gruppeToEdit, value);
        }

        /// <summary>
        /// Gibt an, ob bei der Speicherung der Gruppe die selektierte Gruppe als übergeordnete Gruppe verwendet werden soll.
        /// </summary>
        public bool UseParent
        {
            get => _useParent;
            set
            {
                SetField(ref _useParent, value);
                // Switching the option off clears the parent selection, and the SelectedParent
                // setter then sets GruppeToEdit.ParentKey to null; switching it on selects no
                // parent by itself.
                if(!value)
                {
                    SelectedParent = null;
                }
            }
        }

        private CheckableGruppeViewModel _selectedParent;
        private bool _useParent;
        private EditGruppeViewModel _gruppeToEdit;
    }
}
