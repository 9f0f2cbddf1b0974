/*
 * Inserts the HTML content of a selected predefined answer into a bound DevExpress
 * RichEditControl. The behavior subscribes to the view model's ExistingPredefinedAnswerSelected
 * event while attached and unsubscribes when detached. Each selection replaces the current
 * selection, inserts at the caret, or replaces the whole document, in that order of preference.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton;

using System.Windows;
using DevExpress.Xpf.RichEdit;
using CYLATRO.Framework.UI.WPF.Behaviors;

public class InsertContentToRichEditBehavior : BehaviorWithDataContextBase<PredefinedAnswersButtonView, PredefinedAnswersButtonViewModel>
{
	public static readonly DependencyProperty RichEditControlProperty = DependencyProperty.Register(
		nameof(RichEditControl), typeof(RichEditControl), typeof(InsertContentToRichEditBehavior), new(null));

	public RichEditControl RichEditControl
	{
		get => (RichEditControl)GetValue(RichEditControlProperty);
		set => SetValue(RichEditControlProperty, value);
	}

	protected override void OnDataContextAttached(PredefinedAnswersButtonViewModel attachedContext)
	{
		attachedContext.ExistingPredefinedAnswerSelected += OnPredefinedAnswerSelected;
	}

	protected override void OnDataContextDetached(PredefinedAnswersButtonViewModel detachedContext)
	{
		detachedContext.ExistingPredefinedAnswerSelected -= OnPredefinedAnswerSelected;
	}

	private void OnPredefinedAnswerSelected(object? sender, PredefinedAnswerViewModel e)
	{
		InsertText(e.HtmlContent);
	}

	private void InsertText(string newString)
	{
		// The edits are wrapped in BeginUpdate and EndUpdate so the delete and insert are applied
		// as one batch, and this pair must stay balanced.
		RichEditControl.Document.BeginUpdate();

		// A selection wins over the caret: with text selected, the selection is deleted first and
		// the answer is then inserted where the caret is.
		if (IsContentSelected())
		{
			this.ReplaceSelectionWith(newString);
		}
		else if (IsCaretSet())
		{
			this.InsertTextAtCaret(newString);
		}
		else
		{
			this.ReplaceContentWith(newString);
		}

		RichEditControl.Document.EndUpdate();
	}

	/// <summary>
	/// A caret position of -1 or lower means no caret, which sends InsertText to the fallback that
	/// clears the whole document.
	/// </summary>
	private bool IsCaretSet() => RichEditControl.Document.CaretPosition.ToInt() > -1;
	
	private bool IsContentSelected() => RichEditControl.Document.Selection.Length > 0;

	private void ReplaceContentWith(string newString)
	{
		RichEditControl.Document.Delete(RichEditControl.Document.Range);
		RichEditControl.Document.AppendHtmlText(newString);
	}

	private void ReplaceSelectionWith(string newString)
	{
		RichEditControl.Document.Delete(RichEditControl.Document.Selection);
		this.InsertTextAtCaret(newString);
	}

	private void InsertTextAtCaret(string newString)
	{
		var range = RichEditControl.Document.InsertHtmlText(RichEditControl.Document.CaretPosition, newString);
		// Moves the caret to the end of the inserted range, so selecting another answer appends
		// after this one.
		RichEditControl.Document.CaretPosition = range.End;
	}
}
