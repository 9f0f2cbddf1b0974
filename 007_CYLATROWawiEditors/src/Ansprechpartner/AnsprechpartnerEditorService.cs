/*
 * Opens the contact editor as a modal dialog of fixed size and reports whether the user confirmed.
 * The result holds both the contact passed in and the edited one. The dialog controller comes from
 * the resolver, is loaded with the contact, and may have its header overridden before it is shown.
 */
using System;
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Editors.Contracts.Ansprechpartner;
using CYLATRO.Wawi.Editors.Contracts.Common;
using Size = System.Windows.Size;

namespace CYLATRO.Wawi.Editors.Ansprechpartner;

internal class AnsprechpartnerEditorService : IAnsprechpartnerEditorService
{
    private readonly IDialogWindowService _dialogService;
    private readonly IInstanceResolver _resolver;
    private readonly WindowSettings _windowSettings;

    public AnsprechpartnerEditorService(IDialogWindowService dialogService, IInstanceResolver resolver)
    {
        _dialogService = dialogService;
        _resolver = resolver;
        _windowSettings = new WindowSettings().WithFixedSize(new Size(470, 410));
    }

    public EditorServiceResult<IAnsprechpartner> Edit(IAnsprechpartner ansprechpartner,
        string documentationLink = null, string title = null, string subtitle = null)
    {
        var dialogController = _resolver.GetInstance<AnsprechpartnerEditorDialogController>();
        dialogController.InitAnsprechpartner(ansprechpartner);
        if (documentationLink != null)
        {
            // new Uri throws for a string that is not an absolute URI; a null link keeps whatever
            // link the header already has.
            dialogController.HeaderInformation.DocumentationLink = new Uri(documentationLink);
        }

        if (title != null)
        {
            dialogController.HeaderInformation.Title = title;
        }

        if (subtitle != null)
        {
            dialogController.HeaderInformation.SubTitle = subtitle;
        }

        var result = _dialogService.ShowDialog(dialogController, _windowSettings.WithTitle(title));

        // This is a reference comparison with the confirm command, so any other result, such as
        // cancel or closing the window, falls through to the failure result.
        if (result == dialogController.ConfirmCommand)
        {
            IAnsprechpartner resultAnsprechpartner = dialogController.GetAnsprechpartner();
            // The edited contact is the dialog's view model, holding whatever the user typed.
            return new EditorServiceResult<IAnsprechpartner>(true, ansprechpartner, resultAnsprechpartner);
        }

        // On failure the edited value is null; the original contact is still handed back.
        return new EditorServiceResult<IAnsprechpartner>(false, ansprechpartner, null);
    }
}
