namespace CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton;

using System;
using System.Windows.Input;
using CYLATRO.Mvvm.Command;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

/// <summary>The answer editor's button for predefined answers: pick one to insert it, create, edit or delete one.</summary>
public sealed class PredefinedAnswersButtonViewModel : WawiViewModelBase
{
    internal PredefinedAnswersButtonViewModel(ObservableDataSource<PredefinedAnswerViewModel> predefinedAnswers, ICommand createNewCommand, ICommand editCommand,
        ICommand deleteCommand)
    {
        PredefinedAnswers = predefinedAnswers;
        CreateNewCommand = createNewCommand;
        EditCommand = editCommand;
        DeleteCommand = deleteCommand;
        SelectCommand = new DelegateCommand<PredefinedAnswerViewModel>(RaiseExistingPredefinedAnswerSelected);
    }

    /// <summary>Raised when the user picks an answer; the editor's behaviour inserts its HTML.</summary>
    public event EventHandler<PredefinedAnswerViewModel> ExistingPredefinedAnswerSelected;

    public ObservableDataSource<PredefinedAnswerViewModel> PredefinedAnswers { get; }

    public ICommand SelectCommand { get; }

    public ICommand CreateNewCommand { get; }

    public ICommand EditCommand { get; }

    public ICommand DeleteCommand { get; }

    internal void RaiseExistingPredefinedAnswerSelected(PredefinedAnswerViewModel answer)
    {
        if (answer is not null)
        {
            ExistingPredefinedAnswerSelected?.Invoke(this, answer);
        }
    }
}
