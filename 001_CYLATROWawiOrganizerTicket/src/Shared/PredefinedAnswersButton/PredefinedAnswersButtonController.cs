/*
 * Manages the current user's predefined answers behind the answer button. A data source loads them
 * on a worker thread. Create, edit and delete go through PredefinedAnswerService with the user's
 * key, and each is followed by a reload of the list. Editing works on a copy shown in
 * EditPredefinedAnswerDialogController and stores it only when the dialog reports a save. Deleting
 * asks Yes/No first.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton;

using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CYLATRO.Mvvm.Command;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.PredefinedAnswers;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton.EditPredefinedAnswer;
using CYLATRO.Wawi.UserManagement.Contracts;

/// <summary>
/// Lists the signed-in user's predefined answers for the answer editor; new and changed answers are edited in a dialog and stored on
/// saving, deleting asks first.
/// </summary>
public sealed class PredefinedAnswersButtonController : WawiContentControllerBase<PredefinedAnswersButtonViewModel>
{
    private readonly IUserAccountService _userAccountService;
    private readonly IDialogWindowService _dialogWindowService;
    private readonly IMessageWindowService _messageWindowService;
    private readonly ObservableDataSource<PredefinedAnswerViewModel> _answers;

    public PredefinedAnswersButtonController(IUserAccountService userAccountService, IDialogWindowService dialogWindowService,
        IMessageWindowService messageWindowService)
    {
        _userAccountService = userAccountService;
        _dialogWindowService = dialogWindowService;
        _messageWindowService = messageWindowService;
        // Using an async refresh function keeps the load off the UI thread; OnInitializeAsync
        // awaits the first load.
        _answers = ObservableDataSource<PredefinedAnswerViewModel>.CreateWithAsyncRefreshFunction(LoadAnswersAsync);
        ViewModel = new PredefinedAnswersButtonViewModel(_answers, new CreateNewPredefinedAnswerCommand(this), new EditPredefinedAnswerCommand(this),
            new DelegateCommand<PredefinedAnswerViewModel>(DeleteItem));
    }

    protected override async Task OnInitializeAsync()
    {
        await _answers.RefreshDataAsync().ConfigureAwait(true);
        await base.OnInitializeAsync().ConfigureAwait(true);
    }

    /// <summary>
    /// GetAll runs inside Task.Run, but Select is lazy, so the PredefinedAnswerViewModel objects
    /// are built only when the data source enumerates the result.
    /// </summary>
    private Task<IEnumerable<PredefinedAnswerViewModel>> LoadAnswersAsync() =>
        Task.Run(() => PredefinedAnswerService.GetAll(_userAccountService.CurrentUser.BenutzerKey).Select(x => new PredefinedAnswerViewModel(x)));

    /// <summary>Edits a new, empty answer; it is stored when the dialog is saved.</summary>
    internal void CreateItem() => Edit(new PredefinedAnswerViewModel(new PredefinedAnswerModel(0, string.Empty, string.Empty)), true);

    /// <summary>Edits a copy of the answer, so cancelling leaves the listed one as it was.</summary>
    internal void EditItem(PredefinedAnswerViewModel answer)
    {
        if (answer is not null)
        {
            Edit(new PredefinedAnswerViewModel(answer.ToModel()), false);
        }
    }

    private void Edit(PredefinedAnswerViewModel answer, bool isNew)
    {
        // The using statement disposes the dialog controller after ShowDialog returns and IsSaved
        // has been read.
        using var dialogController = new EditPredefinedAnswerDialogController(new EditPredefinedAnswerController(answer), isNew);
        var result = _dialogWindowService.ShowDialog(dialogController, dialogController.DefaultWindowSettings);
        // Either IsSaved or an Ok result counts as saved. A null result while IsSaved is false
        // stores nothing.
        if (dialogController.IsSaved || result?.DialogResultOnActivation == DialogResult.Ok)
        {
            // The edited copy is what gets stored; a new answer goes in with key 0 from
            // CreateItem. The list is then reloaded from the service.
            PredefinedAnswerService.Save(answer.ToModel(), _userAccountService.CurrentUser.BenutzerKey);
            _answers.RefreshData();
        }
    }

    internal void DeleteItem(PredefinedAnswerViewModel answer)
    {
        // A null answer, or any reply other than Yes, returns without deleting anything.
        if (answer is null || _messageWindowService.ShowMessage(Resources.VordefinierteAntworten_Löschen_Abfrage, string.Empty, MessageBoxButton.YesNo,
                MessageBoxIcon.Question, false) != DialogResult.Yes)
        {
            return;
        }

        // Deletes through a model built from the row, then reloads the list so the row disappears.
        PredefinedAnswerService.Delete(answer.ToModel(), _userAccountService.CurrentUser.BenutzerKey);
        _answers.RefreshData();
    }
}
