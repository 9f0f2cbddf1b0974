using CYLATRO_Wawi_Organizer_Ticket = CYLATRO.Wawi.Organizer.Ticket.Core.CYLATRO_Wawi_Organizer_Ticket;
using System;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.NavBarGroup;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.LabelTree.EditLabelDialog
{
    /// <summary>
    /// Der Controller der <see cref="EditLabelView"/>
    /// </summary>
    public class EditLabelController : WawiContentControllerBase<EditLabelDialogViewModel>
    {
        public EditLabelController()
        {
            this.ViewModel = new EditLabelDialogViewModel();
        }

        /// <summary>
        /// Setzes the preselected parent.
        /// </summary>
        /// <param name="selectedLabel">The selected label.</param>
        public void SetPreselectedParent(HierarchicalLabelViewModel selectedLabel)
        {
            // A null label means no parent, which turns the parent option off.
            this.ViewModel.UseParent = selectedLabel != null;
            // Must come after UseParent, because setting UseParent to false clears SelectedParent
            // and would otherwise overwrite this value.
            this.ViewModel.SelectedParent = selectedLabel;
            
        }

        /// <summary>
        /// Sets the potential parent labels.
        /// </summary>
        /// <param name="observableDataSource">The observable data source.</param>
        public void SetPotentialParentLabels(ObservableDataSource<HierarchicalLabelViewModel> observableDataSource)
        {
            this.ViewModel.PotentialParentLabels = observableDataSource;
        }

        /// <summary>
        /// Sets the label to edit.
        /// </summary>
        /// <param name="selectedLabel">The selected label.</param>
        /// <exception cref="ArgumentException"></exception>
        public void SetLabelToEdit(EditLabelViewModel selectedLabel)
        {
            // A label under the default label is refused before the view model is touched, so the
            // dialog is never opened in that state.
            if (selectedLabel.ParentKey == LabelKey.Default.Identifier)
            {
                throw new ArgumentException(CYLATRO_Wawi_Organizer_Ticket.Fehlermeldung_LabelErstellen_VaterIstStandardlabel);
            }

            this.ViewModel.LabelToEdit = selectedLabel;

            // UseParent is switched on only when the label has a real parent, neither NoParent nor
            // the default label.
            if (this.ViewModel.LabelToEdit.ParentKey != LabelKey.NoParent.Identifier && this.ViewModel.LabelToEdit.ParentKey != LabelKey.Default.Identifier)
            {
                this.ViewModel.UseParent = true;
            }
        }
    }
}
