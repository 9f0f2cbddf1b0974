namespace CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton.EditPredefinedAnswer;

using CYLATRO.Wawi.Contracts.Mvcvm.Controller;

/// <summary>Edits the name and text of one predefined answer.</summary>
public sealed class EditPredefinedAnswerController : WawiContentControllerBase<PredefinedAnswerViewModel>
{
    public EditPredefinedAnswerController(PredefinedAnswerViewModel answer)
    {
        ViewModel = answer;
    }

    /// <summary>True when the name is valid (not empty, at most 50 characters); the error shows at the name otherwise.</summary>
    internal bool Validate() => ViewModel.Validate();
}
