/*
 * Inserts HTML snippets into a RichEditControl bound through a dependency property, and prepares
 * every document that control loads. InsertTextAtCursor takes one of three routes: it replaces a
 * non-empty selection, inserts at a placed caret, or otherwise loads the snippet as the whole
 * document on the UI thread. The property-change callback moves the DocumentLoaded handler from
 * the old control to the new one. That handler puts the caret at the start, zeroes section margins
 * and shows the editor. Derived behaviors call InsertText, which acts on the currently bound
 * control.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.XtraRichEdit.API.Native;

using DevExpress.Xpf.RichEdit;
using DevExpress.XtraRichEdit;
using CYLATRO.Framework.UI.WPF.Behaviors;
using CYLATRO.Shared.Extensions;
using CYLATRO.Shared.Threading;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton;

public abstract class TicketContentRichEditBehaviorBase<TView, TViewModel> : BehaviorWithDataContextBase<TView, TViewModel>
	where TView : System.Windows.FrameworkElement where TViewModel : class
{
	public static readonly System.Windows.DependencyProperty RichEditControlProperty = System.Windows.DependencyProperty.Register("RichEditControl", typeof(RichEditControl), typeof(PredefinedAnswersRichEditBehavior), new System.Windows.PropertyMetadata(null, RichEditControlChanged));
	/// <summary>
	/// These are shared image providers. One of them is registered on the control's URI stream
	/// service, depending on whether images may load.
	/// </summary>
	private static readonly DevExpress.Office.Services.IUriStreamProvider WebUriStreamProvider = new DevExpress.Office.Services.Implementation.WebUriStreamProvider();
	private static readonly DevExpress.Office.Services.IUriStreamProvider NoImagesStreamProvider = new Ticketdetails.SingleTicketSelected.TicketDetails.PreventUnknownSourceImageDisplayStreamProvider();
	public RichEditControl RichEditControl
	{
		get { return (RichEditControl)GetValue(RichEditControlProperty); }
		set { SetValue(RichEditControlProperty, value); }
	}

	protected void InsertText(string newString)
	{
		InsertTextAtCursor(RichEditControl, newString);
	}



	private bool IsCaretSet(RichEditControl richEditControl)
	{
		// A negative caret position means no caret is placed, which sends InsertTextAtCursor to
		// the full content replacement.
		return richEditControl.Document.CaretPosition.ToInt() > -1;
	}

	private bool IsContentSelected(RichEditControl richEditControl)
	{
		return 0 < richEditControl.Document.Selection.Length;
	}

	private void ApplyImageVisibilityFromCurrentDataContext(RichEditControl richEditControl, bool allowAllImages)
	{
		if (richEditControl.GetService<DevExpress.Office.Services.IUriStreamService>() is not DevExpress.Office.Services.Implementation.UriStreamService service)
		{
			return;
		}

		// A single registered provider is swapped out, so repeated calls keep exactly one. With
		// none registered, the new one is simply added; with several, none is removed.
		if (service.Providers.Count == 1)
		{
			service.UnregisterProvider(service.Providers.Single());
		}

		service.RegisterProvider(allowAllImages ? WebUriStreamProvider : NoImagesStreamProvider);
	}

	private void ReplaceContentWith(RichEditControl richEditControl, string newString)
	{
		ExecuteAction.OnUIThread(() =>
		{
			ApplyImageVisibilityFromCurrentDataContext(richEditControl, true);

			using var memStream = new MemoryStream();
			// Encoding.Unicode writes UTF-16 with a byte-order mark. Flush pushes the buffered
			// text into the stream before it is rewound and read.
			using var writer = new StreamWriter(memStream, Encoding.Unicode);
			writer.Write(newString);
			writer.Flush();

			memStream.Position = 0;

			richEditControl.BeginUpdate();
			richEditControl.Document.BeginUpdate();
			richEditControl.LoadDocument(memStream, DocumentFormat.Html, false);
			richEditControl.Document.EndUpdate();
			richEditControl.EndUpdate();
		});
	}

	private void ReplaceSelectionWith(RichEditControl richEditControl, string newString)
	{
		richEditControl.Document.Delete(richEditControl.Document.Selection);
		InsertTextAtCaret(richEditControl, newString);
	}

	private void InsertTextAtCaret(RichEditControl richEditControl, string newString)
	{
		DocumentRange insertionResult = richEditControl.Document.InsertHtmlText(richEditControl.Document.CaretPosition, newString);
		// Moving the caret to the end of the inserted range makes a following insert land after
		// this one.
		richEditControl.Document.CaretPosition = insertionResult.End;
	}

	public void InsertTextAtCursor(RichEditControl richEditControl, string textToInsert)
	{
		// Empty text does nothing at all, with no visibility or focus change.
		if (textToInsert.IsEmpty())
		{
			return;
		}

		// The edit runs inside one batched document update, closed by the EndUpdate below.
		richEditControl.Document.BeginUpdate();
		if (IsContentSelected(richEditControl))
		{
			ReplaceSelectionWith(richEditControl, textToInsert);
		}
		else if (IsCaretSet(richEditControl))
		{
			InsertTextAtCaret(richEditControl, textToInsert);
		}
		else
		{
			ReplaceContentWith(richEditControl, textToInsert);
		}

		richEditControl.Document.EndUpdate();

		if (richEditControl.Visibility != System.Windows.Visibility.Visible)
		{
			richEditControl.Visibility = System.Windows.Visibility.Visible;
		}

		richEditControl.Focus();
	}

	private static void RichEditControlChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
	{
		var behavior = (PredefinedAnswersRichEditBehavior)d;
		RichEditControl newValue = (RichEditControl)e.NewValue;
		RichEditControl oldValue = (RichEditControl)e.OldValue;

		if (oldValue is not null)
		{
			oldValue.DocumentLoaded -= behavior.HandleDocumentLoaded;
		}

		if (newValue is null)
		{
			return;
		}

		// Removing before adding prevents a double subscription when the same control is assigned
		// again.
		newValue.DocumentLoaded -= behavior.HandleDocumentLoaded;
		newValue.DocumentLoaded += behavior.HandleDocumentLoaded;
	}

	private void HandleDocumentLoaded(object sender, EventArgs e)
	{
		var editor = (RichEditControl)sender;
		editor.Document.CaretPosition = editor.Document.Range.Start;

		//Nicht löschen - Texteditorbreite in kompakter Ansicht funktioniert dann nicht
		IEnumerable<Section> sectionsWithMargins = editor.Document.Sections.Where(section => section?.Margins is not null);
		foreach (Section section in sectionsWithMargins)
		{
			section.Margins.Left = 0;
			section.Margins.Top = 0;
			section.Margins.Right = 0;
			section.Margins.Bottom = 0;
			section.Margins.HeaderOffset = 0;
			section.Margins.FooterOffset = 0;
		}

		if (editor.Visibility != System.Windows.Visibility.Visible)
		{
			editor.Visibility = System.Windows.Visibility.Visible;
		}
	}
}
