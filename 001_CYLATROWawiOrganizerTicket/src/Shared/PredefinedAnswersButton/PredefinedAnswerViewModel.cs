/*
 * Wraps a PredefinedAnswerModel for editing. A null name or text becomes an empty string, both
 * when read from the model and when set. The key stays fixed, and ToModel builds a new model from
 * the current values.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton;

using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.PredefinedAnswers;

/// <summary>One predefined answer: its name in the button's list and the HTML it inserts.</summary>
public sealed class PredefinedAnswerViewModel : WawiViewModelBase
{
    private string _answerName;
    private string _htmlContent;

    public PredefinedAnswerViewModel(PredefinedAnswerModel model)
    {
        Key = model.Key;
        _answerName = model.Name ?? string.Empty;
        _htmlContent = model.HtmlContent ?? string.Empty;
        Validator = new Validator(new PredefinedAnswerNameValidationRule());
    }

    internal int Key { get; }

    public string AnswerName
    {
        get => _answerName;
        set => SetField(ref _answerName, value ?? string.Empty);
    }

    public string HtmlContent
    {
        get => _htmlContent;
        set => SetField(ref _htmlContent, value ?? string.Empty);
    }

    /// <summary>
    /// Returns a fresh model, so the controller can copy an answer with new
    /// PredefinedAnswerViewModel(answer.ToModel()) without the copy and the original sharing state.
    /// </summary>
    internal PredefinedAnswerModel ToModel() => new(Key, AnswerName, HtmlContent);
}
