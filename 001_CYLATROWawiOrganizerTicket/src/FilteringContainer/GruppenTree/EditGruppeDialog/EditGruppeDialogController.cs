/*
 * Two controllers for the create or edit group dialog: EditGruppeController creates and fills an
 * EditGruppeDialogViewModel, and EditGruppeDialogController wraps it as a dialog, forwards its
 * setters, adds Save and Cancel buttons and fills the header. Callers must call SetGruppeToEdit
 * before SetPreselectedParentGruppe, because the view model's parent setters write into
 * GruppeToEdit. Whether Save is enabled comes from SaveGruppeCommand, which calls back into
 * ValidateChanges and reads UseParent and SelectedParent from the same view model.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.GruppenTree.EditGruppeDialog
{
    using System;
    using DevExpress.Mvvm.DataAnnotations;
    using CYLATRO.Mvvm.DataSource;
    using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
    using CYLATRO.Wawi.Contracts.Windows.Dialog;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Gruppen;
    using CYLATRO.Wawi.Organizer.Ticket.Properties;
    using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;

    public class EditGruppeController : WawiContentControllerBase<EditGruppeDialogViewModel>
    {
        public EditGruppeController()
        {
            ViewModel = new EditGruppeDialogViewModel();
        }

        internal void SetPreselectedParent(CheckableGruppeViewModel selectedCheckableGruppe)
        {
            // UseParent is set first; for a null selection, setting it to false clears
            // SelectedParent, which writes null into GruppeToEdit.ParentKey. Both paths
            // dereference GruppeToEdit, and the next line also overwrites ParentKey with the
            // chosen group's key.
            ViewModel.UseParent = selectedCheckableGruppe != null;
            ViewModel.SelectedParent = selectedCheckableGruppe;
        }

        internal void SetPotentialParentGruppen(ObservableDataSource<CheckableGruppeViewModel> potentialParentGruppen)
        {
            ViewModel.PotentialParentGruppen = potentialParentGruppen;
        }

        internal void SetGruppeToEdit(EditGruppeViewModel selectedGruppe)
        {
            // A group whose parent is the default label is rejected with NotSupportedException
            // before the view model is touched, so the dialog never holds such a group.
            if(selectedGruppe.ParentKey != null && selectedGruppe.ParentKey.Identifier == LabelKeyConstants.Default.Identifier)
            {
                throw new NotSupportedException(Resources.Fehlermeldung_GruppeErstellen_VaterIstStandardgruppe);
            }

            ViewModel.GruppeToEdit = selectedGruppe;
            // Once the check above has passed, any non-null parent is a real one, so UseParent is
            // switched on; a null parent leaves UseParent as it was, and this method never resets
            // it to false.
            if(selectedGruppe.ParentKey != null && ViewModel.GruppeToEdit.ParentKey.Identifier != LabelKeyConstants.Default.Identifier)
            {
                ViewModel.UseParent = true;
            }
        }

        internal bool ValidateChanges()
        {
            // Runs the group view model's validation, which includes the name rule registered in
            // its constructor.
            return ViewModel.GruppeToEdit.Validate();
        }
    }

    public class EditGruppeDialogController : DialogController<EditGruppeController>
    {
        private readonly EditGruppeController _contentController;

        public EditGruppeDialogController(EditGruppeController contentController)
            : base(contentController)
        {
            _contentController = contentController;
            // Save is the default button and gets no separate canExecute delegate;
            // SaveGruppeCommand's own CanExecute checks validation and the parent choice.
            DialogCommands.Add(DialogCommandViewModel.SaveCommand(new SaveGruppeCommand(_contentController),
                canExecute: null,
                isDefault: true));
            DialogCommands.Add(DialogCommandViewModel.CancelCommand(null));
        }

        internal void SetPreselectedParentGruppe(CheckableGruppeViewModel selectedCheckableGruppe)
        {
            _contentController.SetPreselectedParent(selectedCheckableGruppe);
        }

        internal void SetPotentialParentGruppen(ObservableDataSource<CheckableGruppeViewModel> potentialParentGruppen)
        {
            _contentController.SetPotentialParentGruppen(potentialParentGruppen);
        }

        /// <summary>
        /// Returns the content controller's view model object itself, so callers read the values
        /// the user entered in the dialog.
        /// </summary>
        internal EditGruppeDialogViewModel GetViewModel()
        {
            return _contentController.ViewModel;
        }

        internal void SetGruppeToEdit(EditGruppeViewModel selectedGruppe)
        {
            _contentController.SetGruppeToEdit(selectedGruppe);
        }

        internal void FillHeader(string title, string subTitle)
        {
            HeaderInformation.Title = title;
            HeaderInformation.SubTitle = subTitle;
            // The resource holds the link's text; a link is shown only when it is an absolute URI.
            HeaderInformation.DocumentationLink = Uri.TryCreate(Resources.TagAnlegenDialog_Doku, UriKind.Absolute, out var doku) ? doku : null;
        }
    }
}
