/*
 * Wraps EditLabelController in a dialog and enables saving only when the edited label passes
 * validation. Callers pass the label, the candidate parents and the preselected parent through
 * this class. The content controller writes them into the shared EditLabelDialogViewModel. Set the
 * label first, because selecting a parent writes its key into LabelToEdit and the validity check
 * reads LabelToEdit.
 */
using CYLATRO_Wawi_Organizer_Ticket = CYLATRO.Wawi.Organizer.Ticket.Core.CYLATRO_Wawi_Organizer_Ticket;
using System;
using System.Linq;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.NavBarGroup;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.LabelTree.EditLabelDialog
{
    public class EditLabelDialogController : DialogController<EditLabelController>
    {
        private readonly EditLabelController _contentController;
        private readonly IMessageWindowService _messageBoxService;

        /// <summary>
        /// Creates a new instance of <see cref="EditLabelDialogController"/> type.
        /// </summary>
        public EditLabelDialogController(EditLabelController contentController, IMessageWindowService messageBoxService) : base(contentController)
        {
            this._contentController = contentController;
            this._messageBoxService = messageBoxService;
            // SaveLabelCommand does nothing when executed, so whether the dialog saves depends on
            // CheckDialogForValidaty.
            this.DialogCommands.Add(DialogCommandViewModel.SaveCommand(new SaveLabelCommand(), CheckDialogForValidaty, true));
        }

        /// <summary>
        /// Checks the dialog for validaty.
        /// </summary>
        /// <returns></returns>
        private bool CheckDialogForValidaty()
        {
            // Uses the label's own validator, which holds the LabelNameValidationRule added in the
            // EditLabelViewModel constructor.
            var errors = this._contentController.ViewModel.LabelToEdit.Validator.ValidateObject(
                this._contentController.ViewModel.LabelToEdit, ValidationCompleteness.Full).Errors.ToList();
            var numErrors = errors.Count;

            if (numErrors > 0)
            {
                // All messages appear in one error box, one per line. With two errors, the user
                // sees both lines at once.
                this._messageBoxService.ShowMessage(string.Join(Environment.NewLine, errors),
                    "CYLATRO-Wawi", MessageBoxButton.OK, MessageBoxIcon.Error);
            }

            // False whenever the box was shown, so only a label with zero errors is saved.
            return numErrors == 0;
        }

        /// <summary>
        /// Setts the preselected parent label.
        /// </summary>
        /// <param name="selectedLabel">The selected label.</param>
        internal void SetPreselectedParentLabel(HierarchicalLabelViewModel selectedLabel)
        {
            // A null label turns UseParent off, which resets the edited label's parent key to the
            // no-parent identifier.
            this._contentController.SetPreselectedParent(selectedLabel);
        }

        /// <summary>
        /// Sets the potential parent labels.
        /// </summary>
        /// <param name="observableDataSource">The observable data source.</param>
        internal void SetPotentialParentLabels(ObservableDataSource<HierarchicalLabelViewModel> observableDataSource)
        {
            this._contentController.SetPotentialParentLabels(observableDataSource);
        }

        /// <summary>
        /// Gets the view model.
        /// </summary>
        /// <returns></returns>
        internal EditLabelDialogViewModel GetViewModel()
        {
            return this._contentController.ViewModel;
        }

        /// <summary>
        /// Sets the label to edit.
        /// </summary>
        /// <param name="selectedLabel">The selected label.</param>
        internal void SetLabelToEdit(EditLabelViewModel selectedLabel)
        {
            // Throws ArgumentException if the parent key is the default label's identifier. If the
            // label has a real parent, UseParent is switched on.
            this._contentController.SetLabelToEdit(selectedLabel);
        }

        internal void FillHeader(string title, string subTitle)
        {
            this.HeaderInformation.Title = title;
            this.HeaderInformation.SubTitle = subTitle;
        }
    }
}
