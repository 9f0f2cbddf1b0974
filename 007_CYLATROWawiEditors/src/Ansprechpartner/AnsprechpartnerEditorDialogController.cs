/*
 * Wraps the contact editor content in a dialog with a title, a subtitle, a confirm button and a
 * cancel button. Loading and reading the contact are passed straight to the content controller.
 */
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Editors.Properties;
using ContractsResources = CYLATRO.Wawi.Contracts.Properties.Resources;

namespace CYLATRO.Wawi.Editors.Ansprechpartner;

internal sealed class AnsprechpartnerEditorDialogController : DialogController<AnsprechpartnerEditorController>
{
    public AnsprechpartnerEditorDialogController(AnsprechpartnerEditorController dialogContentController) :
        base(dialogContentController)
    {
        HeaderInformation.Title = Resources.Ansprechpartner_Title;
        HeaderInformation.SubTitle = Resources.Ansprechpartner_Subtitle;

        // The command's CanExecute calls the content controller's validity check, so confirming is
        // possible only while some contact field holds text. The editor service detects
        // confirmation by comparing the dialog result with this exact instance.
        ConfirmCommand = new DialogCommandViewModel(ContractsResources.CommonButton_Uebernehmen,
            new ConfirmAnsprechpartnerCommand(dialogContentController.IsAnsprechpartnerValid), false, true);

        // Cancel, not confirm, is flagged as the default command.
        var cancelCommand = DialogCommandViewModel.CancelCommand(dialogCloseCommand: null, isDefault: true);

        DialogCommands.AddRange(new[] { ConfirmCommand, cancelCommand });
    }

    public IDialogCommandViewModel ConfirmCommand { get; set; }

    public IAnsprechpartner GetAnsprechpartner()
    {
        return DialogContentController.GetAnsprechpartner();
    }

    public void InitAnsprechpartner(IAnsprechpartner ansprechpartner)
    {
        DialogContentController.InitAnsprechpartner(ansprechpartner);
    }
}
