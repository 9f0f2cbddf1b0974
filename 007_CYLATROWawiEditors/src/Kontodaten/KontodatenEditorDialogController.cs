/*
 * Wraps the account-data editor in a dialog with a title, a subtitle, a documentation link and two
 * buttons, confirm and cancel. Confirm is enabled only while the content controller reports the
 * data as valid. Setting and reading the data go straight through to that controller, which swaps
 * in a fresh view model on each set.
 */
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Editors.Contracts;
using CYLATRO.Wawi.Editors.Properties;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data;
using System;
using CYLATRO.Infrastructure.Shared;
using CYLATRO.Mvvm.Command;
using WawiResources = CYLATRO.Wawi.Contracts.Properties.Resources;

namespace CYLATRO.Wawi.Editors.Kontodaten
{
    internal sealed class KontodatenEditorDialogController : DialogController<KontodatenEditorController>, IKontodatenEditorDialogController
    {
        #region Private Members

        private readonly KontodatenEditorController _dialogContentController;

        #endregion

        public KontodatenEditorDialogController(KontodatenEditorController dialogContentController) : base(dialogContentController)
        {
            _dialogContentController = dialogContentController;
            HeaderInformation.Title = Resources.Kontodaten_Title;
            HeaderInformation.SubTitle = Resources.Kontodaten_Subtitle;
            // new Uri throws if the resource string is null or not a valid absolute URI, which
            // aborts construction.
            HeaderInformation.DocumentationLink = new Uri(Resources.Kontodaten_Link);

            // The method group is passed, not its result, so validity is checked again on every
            // CanExecute query.
            ConfirmCommand = new DialogCommandViewModel(WawiResources.CommonButton_Uebernehmen, new ConfirmKontodatenCommand(_dialogContentController.IsKontodatenValid), false, true);
            var cancelCommand = DialogCommandViewModel.CancelCommand(null, true, false);

            DialogCommands.AddRange(new IDialogCommandViewModel[] { ConfirmCommand, cancelCommand });
        }

        public IDialogCommandViewModel ConfirmCommand { get; set; }

        public void SetKontodaten(IKontodaten kontodaten)
        {
            DialogContentController.SetKontodaten(kontodaten);
        }

        public IKontodaten GetKontodaten()
        {
            return DialogContentController.GetKontodaten();
        }
    }
}
