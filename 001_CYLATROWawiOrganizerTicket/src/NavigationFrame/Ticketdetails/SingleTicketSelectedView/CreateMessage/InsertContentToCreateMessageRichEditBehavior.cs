/*
 * Listens on the predefined-answers button's view model for a chosen answer and writes that
 * answer's HTML into the rich edit control bound through the RichEditControl dependency property.
 * An insertion replaces the current selection, or goes in at the caret, or, when neither applies,
 * loads the HTML as the whole document. Setting the property moves the DocumentLoaded subscription
 * from the old control to the new one. That handler puts the caret at the start and zeros every
 * section's margins, and both the insert and load paths leave the control visible.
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
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails;
using CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton;
using CYLATRO.Wawi.Style.Behaviors;
using Section = DevExpress.XtraRichEdit.API.Native.Section;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateMessage
{
    public class InsertContentToCreateMessageRichEditBehavior : BehaviorWithDataContextBase<PredefinedAnswersButtonView, PredefinedAnswersButtonViewModel>
    {
        public static readonly DependencyProperty RichEditControlProperty = DependencyProperty.Register(
            "RichEditControl", typeof(RichEditControl), typeof(InsertContentToCreateMessageRichEditBehavior), new PropertyMetadata(default(RichEditControl), RichEditControlChanged));

        private static readonly IUriStreamProvider WebUriStreamProvider = new WebUriStreamProvider();
        private static readonly IUriStreamProvider NoImagesStreamProvider = new PreventUnknownSourceImageDisplayStreamProvider();

        /// <summary>
        /// Wraps the edit in a document update batch. Selection takes precedence over the caret,
        /// and the full-document reload is used only when there is neither.
        /// </summary>
        public void InsertTextAtCursor(RichEditControl richEditControl, string textToInsert)
        {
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
            // Shown if it is not visible yet, then focused so the user can keep typing after the
            // inserted text.
            if (richEditControl.Visibility != Visibility.Visible)
            {
                richEditControl.Visibility = Visibility.Visible;
            }
            richEditControl.Focus();
        }

        /// <summary>
        /// Detaches the handler from the previous control and attaches it to the new one. Removing
        /// before adding keeps the handler registered at most once per control. A null new value
        /// leaves the behavior with no subscription.
        /// </summary>
        private static void RichEditControlChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var behavior = (InsertContentToCreateMessageRichEditBehavior)d;
            var newValue = (RichEditControl)e.NewValue;
            var oldValue = (RichEditControl)e.OldValue;

            if (oldValue is not null)
            {
                oldValue.DocumentLoaded -= behavior.HandleDocumentLoaded;
            }
            if (newValue is null)
            {
                return;
            }
            newValue.DocumentLoaded -= behavior.HandleDocumentLoaded;
            newValue.DocumentLoaded += behavior.HandleDocumentLoaded;
        }

        private void HandleDocumentLoaded(object sender, EventArgs e)
        {
            var richEditControl = (RichEditControl)sender;
            // Puts the caret at the document start, so IsCaretSet sees a valid position and the
            // next answer is inserted there rather than replacing the content.
            richEditControl.Document.CaretPosition = richEditControl.Document.Range.Start;
            // Null sections and sections without margins are skipped. For every other section, all
            // four margins and the header and footer offsets go to zero so the HTML shows without
            // page padding.
            foreach (var section in richEditControl.Document.Sections.Where(section => section?.Margins is not null))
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
        
        #region DataContext overrides
        /// <summary>
        /// The subscription follows the data context: it is made on attach and removed on detach,
        /// so a replaced view model stops feeding answers into the control.
        /// </summary>
        protected override void OnDataContextAttached(PredefinedAnswersButtonViewModel attachedContext)
        {
            attachedContext.ExistingPredefinedAnswerSelected += OnPredefinedAnswerSelected;
        }

        protected override void OnDataContextDetached(PredefinedAnswersButtonViewModel detachedContext)
        {
            detachedContext.ExistingPredefinedAnswerSelected -= OnPredefinedAnswerSelected;
        }
        #endregion
        
        /// <summary>
        /// Only the answer's HTML content is used, and it goes into whichever control is bound to
        /// RichEditControl at that moment.
        /// </summary>
        private void OnPredefinedAnswerSelected(object sender, PredefinedAnswerViewModel e)
        {
            InsertText(e.HtmlContent);
        }

        public RichEditControl RichEditControl
        {
            get => (RichEditControl)GetValue(RichEditControlProperty);
            set => SetValue(RichEditControlProperty, value);
        }

        private void InsertText(string newString)
        {
            InsertTextAtCursor(RichEditControl, newString);
        }
        
        private bool IsCaretSet(RichEditControl richEditControl)
        {
            // A caret position below zero counts as no caret, while position 0, the document
            // start, counts as set.
            return richEditControl.Document.CaretPosition.ToInt() > -1;
        }

        private bool IsContentSelected(RichEditControl richEditControl)
        {
            return richEditControl.Document.Selection.Length > 0;
        }
        
        /// <summary>
        /// If the control has no UriStreamService, nothing changes. When exactly one provider is
        /// registered it is removed first, so the new one replaces it; with any other count the new
        /// provider is added alongside the existing ones. True registers the web provider, false
        /// the other static provider.
        /// </summary>
        private void ApplyImageVisibilityFromCurrentDataContext(RichEditControl richEditControl, bool allowAllImages)
        {
            if (richEditControl.GetService<IUriStreamService>() is not UriStreamService uriStreamService)
            {
                return;
            }

            if (uriStreamService.Providers.Count == 1)
            {
                uriStreamService.UnregisterProvider(uriStreamService.Providers.Single());
            }

            uriStreamService.RegisterProvider(allowAllImages ? WebUriStreamProvider : NoImagesStreamProvider);
        }

        /// <summary>
        /// Reached only with no selection and no caret. It always passes true, so the web image
        /// provider is registered before the HTML is loaded.
        /// </summary>
        private void ReplaceContentWith(RichEditControl richEditControl, string newString)
        {
            ExecuteAction.OnUIThread(() =>
                                     {
                                         ApplyImageVisibilityFromCurrentDataContext(richEditControl, true);
                                         using var ms = new MemoryStream();
                                         // The string is written as UTF-16, flushed, and the
                                         // stream is rewound to 0; without the flush and rewind
                                         // LoadDocument would read nothing.
                                         using var writer = new StreamWriter(ms, Encoding.Unicode);
                                         writer.Write(newString);
                                         writer.Flush();
                                         ms.Position = 0;
                                         richEditControl.BeginUpdate();
                                         richEditControl.Document.BeginUpdate();
                                         // Replaces the whole document. Loading raises
                                         // DocumentLoaded, whose handler then resets the caret and
                                         // the margins.
                                         richEditControl.LoadDocument(ms, DocumentFormat.Html, false);
                                         richEditControl.Document.EndUpdate();
                                         richEditControl.EndUpdate();
                                     });
        }

        /// <summary>
        /// The selected range is deleted first, and the HTML is then inserted at the caret.
        /// </summary>
        private void ReplaceSelectionWith(RichEditControl richEditControl, string newString)
        {
            richEditControl.Document.Delete(richEditControl.Document.Selection);
            InsertTextAtCaret(richEditControl, newString);
        }

        private void InsertTextAtCaret(RichEditControl richEditControl, string newString)
        {
            var documentRange = richEditControl.Document.InsertHtmlText(richEditControl.Document.CaretPosition, newString);
            // Moving the caret to the end of the inserted range lets a second answer follow the
            // first instead of landing before it.
            richEditControl.Document.CaretPosition = documentRange.End;
        }
    }
}
