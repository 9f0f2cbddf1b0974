/*
 * Puts the answer editor in a dialog. The header differs for new and existing answers. Save is
 * offered only while Validate passes, and there is a cancel command. IsSaved records that save
 * ran, and the caller reads it after the dialog closes.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton.EditPredefinedAnswer;

using System;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

/// <summary>The dialog around <see cref="EditPredefinedAnswerController"/>: saving is allowed only with a valid name.</summary>
public sealed class EditPredefinedAnswerDialogController : DialogController<EditPredefinedAnswerController>
{
    public EditPredefinedAnswerDialogController(EditPredefinedAnswerController contentController, bool isNew = true) : base(contentController)
    {
        HeaderInformation.Title = isNew ? Resources.VordefinierteAntwortErzeugen_Titel : Resources.VordefinierteAntwortEditieren_Titel;
        HeaderInformation.SubTitle = isNew ? Resources.VordefinierteAntwortErzeugen_Subtitel : Resources.VordefinierteAntwortEditieren_Subtitel;
        // If the resource text is not an absolute URI, the documentation link is left empty
        // instead of throwing. The create link is used for editing too.
        HeaderInformation.DocumentationLink = Uri.TryCreate(Resources.VordefinierteAntwortErzeugen_Dokulink, UriKind.Absolute, out var doku) ? doku : null;
        // Validate is passed as a function, not as its current result, so the name is checked
        // again each time the save command's state is queried.
        DialogCommands.Add(DialogCommandViewModel.SaveCommand(new DelegateCommand(() => IsSaved = true), () => DialogContentController.Validate()));
        DialogCommands.Add(DialogCommandViewModel.CancelCommand());
    }

    /// <summary>True once the user saved.</summary>
    internal bool IsSaved { get; private set; }
}
