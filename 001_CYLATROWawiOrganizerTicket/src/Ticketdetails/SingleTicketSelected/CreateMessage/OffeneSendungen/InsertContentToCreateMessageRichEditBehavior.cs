/*
 * Inserts HTML into the rich edit control bound through RichEditControl when the attached
 * selection-button view model requests a shipped link. An insertion replaces the selection if
 * there is one, goes in at the caret if one is set, and otherwise replaces the whole document. The
 * behavior also follows whichever control is bound, so each newly loaded document starts with the
 * caret at the start, all section margins at zero and the control visible.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using DevExpress.Office.Services;
using DevExpress.Office.Services.Implementation;
using DevExpress.Xpf.RichEdit;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using CYLATRO.Framework.UI.WPF.Behaviors;
using CYLATRO.Shared.Extensions;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage.OffeneSendungen;

public class InsertContentToCreateMessageRichEditBehavior : BehaviorWithDataContextBase<
	OffeneSendungenSelectionButtonView, OffeneSendungenSelectionButtonViewModel>
{
	/// <summary>
	/// Changing this property moves the DocumentLoaded subscription from the old control to the new
	/// one through RichEditControlChanged.
	/// </summary>
	public static readonly DependencyProperty RichEditControlProperty = DependencyProperty.Register(
		nameof(RichEditControl),
		typeof(RichEditControl),
		typeof(InsertContentToCreateMessageRichEditBehavior),
		new PropertyMetadata(defaultValue: null, propertyChangedCallback: RichEditControlChanged));

	/// <summary>
	/// Shared by all instances; ApplyImageVisibilityFromCurrentDataContext registers one of these
	/// two providers on the control's URI stream service.
	/// </summary>
	private static readonly IUriStreamProvider WebUriStreamProvider = new WebUriStreamProvider();

	private static readonly IUriStreamProvider NoImagesStreamProvider =
		new PreventUnknownSourceImageDisplayStreamProvider();

	public RichEditControl RichEditControl
	{
		get => (RichEditControl)GetValue(RichEditControlProperty);
		set => SetValue(RichEditControlProperty, value);
	}

	/// <summary>
	/// The edit sits inside Document.BeginUpdate/EndUpdate so it is applied as one batch.
	/// Afterwards the control is shown and focused so typing can continue. Example: with "abc"
	/// selected, the link replaces "abc".
	/// </summary>
	public void InsertTextAtCursor(RichEditControl richEditControl, string textToInsert)
	{
		if (textToInsert.IsEmpty())
		{
			return;
		}

		richEditControl.Document.BeginUpdate();

		// A selection takes priority over the caret, and the whole document is replaced only when
		// neither exists.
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

		if (richEditControl.Visibility != Visibility.Visible)
		{
			richEditControl.Visibility = Visibility.Visible;
		}

		richEditControl.Focus();
	}

	private static void RichEditControlChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		var behavior = (InsertContentToCreateMessageRichEditBehavior)d;
		var newRichEditControl = (RichEditControl)e.NewValue;
		var oldRichEditControl = (RichEditControl)e.OldValue;

		if (oldRichEditControl != null)
		{
			oldRichEditControl.DocumentLoaded -= behavior.HandleDocumentLoaded;
		}

		// Removing before adding keeps the handler attached once even if the same control is
		// assigned again. A null new value leaves nothing attached.
		if (newRichEditControl == null)
		{
			return;
		}

		newRichEditControl.DocumentLoaded -= behavior.HandleDocumentLoaded;
		newRichEditControl.DocumentLoaded += behavior.HandleDocumentLoaded;
	}

	private void HandleDocumentLoaded(object sender, EventArgs e)
	{
		var richEditControl = (RichEditControl)sender;
		// With the caret at the start, a later insertion without a selection lands at the top of
		// the document.
		richEditControl.Document.CaretPosition = richEditControl.Document.Range.Start;

		// Null sections and sections whose Margins is null are skipped.
		foreach (var section in richEditControl.Document.Sections.Where(section => section?.Margins != null))
		{
			section.Margins.Left = 0;
			section.Margins.Top = 0;
			section.Margins.Right = 0;
			section.Margins.Bottom = 0;
			section.Margins.HeaderOffset = 0;
			section.Margins.FooterOffset = 0;
		}

		if (richEditControl.Visibility != Visibility.Visible)
		{
			richEditControl.Visibility = Visibility.Visible;
		}
	}

	/// <summary>
	/// Link requests are handled only while this view model is the data context;
	/// OnDataContextDetached removes the handler again.
	/// </summary>
	protected override void OnDataContextAttached(OffeneSendungenSelectionButtonViewModel attachedContext)
	{
		attachedContext.ShippedLinkInsertionRequested += OnShippedLinkInsertionRequested;
	}

	protected override void OnDataContextDetached(OffeneSendungenSelectionButtonViewModel detachedContext)
	{
		detachedContext.ShippedLinkInsertionRequested -= OnShippedLinkInsertionRequested;
	}

	private void OnShippedLinkInsertionRequested(object sender, OffeneSendungViewModel e)
	{
		InsertText(e.FullyQualifiedHtmlLink);
	}

	private void InsertText(string newString)
	{
		InsertTextAtCursor(RichEditControl, newString);
	}

	private bool IsCaretSet(RichEditControl richEditControl)
	{
		// A caret position of -1 counts as no caret, which sends the insertion down the
		// replace-whole-document path.
		return richEditControl.Document.CaretPosition.ToInt() > -1;
	}

	private bool IsContentSelected(RichEditControl richEditControl)
	{
		return richEditControl.Document.Selection.Length > 0;
	}

	/// <summary>
	/// Does nothing unless the control offers a UriStreamService. If exactly one provider is
	/// registered, it is removed before the new one is added. With any other count, the new
	/// provider is added next to the existing ones.
	/// </summary>
	private void ApplyImageVisibilityFromCurrentDataContext(RichEditControl richEditControl, bool allowAllImages)
	{
		if (!(richEditControl.GetService<IUriStreamService>() is UriStreamService uriStreamService))
		{
			return;
		}

		if (uriStreamService.Providers.Count == 1)
		{
			uriStreamService.UnregisterProvider(uriStreamService.Providers.Single());
		}

		uriStreamService.RegisterProvider(allowAllImages ? WebUriStreamProvider : NoImagesStreamProvider);
	}

	private void ReplaceContentWith(RichEditControl richEditControl, string newString)
	{
		// The web provider is registered before loading, so images referenced by the new HTML can
		// be fetched.
		ExecuteAction.OnUIThread(() =>
		{
			ApplyImageVisibilityFromCurrentDataContext(richEditControl, true);
			using (var stream = new MemoryStream())
			{
				using (var writer = new StreamWriter(stream, Encoding.Unicode))
				{
					writer.Write(newString);
					writer.Flush();
					// The stream is rewound after writing; otherwise the load would start at the
					// end of the written data.
					stream.Position = 0;
					richEditControl.BeginUpdate();
					richEditControl.Document.BeginUpdate();
					// The content is parsed as HTML, so tags in newString become formatting rather
					// than literal text.
					richEditControl.LoadDocument(stream, DocumentFormat.Html, false);
					richEditControl.Document.EndUpdate();
					richEditControl.EndUpdate();
				}
			}
		});
	}

	private void ReplaceSelectionWith(RichEditControl richEditControl, string newString)
	{
		richEditControl.Document.Delete(richEditControl.Document.Selection);
		InsertTextAtCaret(richEditControl, newString);
	}

	private void InsertTextAtCaret(RichEditControl richEditControl, string newString)
	{
		var insertedText =
			richEditControl.Document.InsertHtmlText(richEditControl.Document.CaretPosition, newString);
		// Moving the caret to the end of the inserted range makes a second insertion follow the
		// first instead of going before it.
		richEditControl.Document.CaretPosition = insertedText.End;
	}
}
