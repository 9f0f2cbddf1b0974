/*
 * Shows a view model's HTML in a DevExpress rich edit control and, in edit mode, writes the edited
 * HTML back when the control loses focus. AttachContext subscribes to the view model's reload and
 * print events and loads at once. Each load runs on the UI thread inside begin and end update
 * pairs and switches the image provider when the image permission changes. It re-inserts the HTML
 * only when the content or that permission changed. After each load and DocumentLoaded event the
 * caret moves to the start and section margins are cleared; UnsubscribeAll drops the handlers.
 */
using DevExpress.Office.Services;
using DevExpress.Office.Services.Implementation;
using DevExpress.Xpf.RichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Export;
using DevExpress.XtraRichEdit.Export.Html;
using DevExpress.XtraRichEdit.Model;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails;
using System;
using System.Linq;
using System.Windows;

using ExportRootTag = DevExpress.XtraRichEdit.Export.Html.ExportRootTag;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Behaviors.RichEditControl
{
    internal sealed class MessageDisplayBehavior
    {
        /// <summary>
        /// Tab marker for HTML export: seven non-breaking spaces followed by an ordinary space.
        /// </summary>
        private static readonly string HtmlTabEscapeSequence = $"{string.Join(string.Empty, Enumerable.Repeat("&nbsp;", 7))} ";
        private static readonly IUriStreamProvider WebUriStreamProvider = new WebUriStreamProvider();
        /// <summary>
        /// Shared across instances. One of the two is registered with the control's URI stream
        /// service, depending on whether images may load.
        /// </summary>
        private static readonly IUriStreamProvider NoImagesStreamProvider = new PreventUnknownSourceImageDisplayStreamProvider();

        private HtmlContentViewModelBase _attachedContext;
        private readonly DevExpress.Xpf.RichEdit.RichEditControl _richEditControl;
        /// <summary>
        /// Last HTML inserted into the control, compared with the view model's content to skip
        /// redundant inserts.
        /// </summary>
        private string _currentContent;
        private IUriStreamProvider _currentProvider;
        private bool _currentAllowAllImages;
        private bool _providerHasBeenSetAtLeastOnce;

        public MessageDisplayBehavior(DevExpress.Xpf.RichEdit.RichEditControl richEditControl, bool isReadonlyMode)
        {
            IsReadonlyMode = isReadonlyMode;
            _richEditControl = richEditControl;
            _richEditControl.DocumentLoaded += HandleDocumentLoaded;
        }

        private bool IsReadonlyMode { get; }

        public void DetachContext(HtmlContentViewModelBase detachedContext)
        {
            detachedContext.DocumentNeedsReload -= HandleDocumentNeedsReload;
            detachedContext.PrintDocumentRequested -= HandlePrintDocumentRequested;
        }

        internal void AttachContext(HtmlContentViewModelBase context)
        {
            _attachedContext = context;
            // Removing before adding keeps a single subscription when the same context is attached
            // more than once.
            context.DocumentNeedsReload -= HandleDocumentNeedsReload;
            context.DocumentNeedsReload += HandleDocumentNeedsReload;
            context.PrintDocumentRequested -= HandlePrintDocumentRequested;
            context.PrintDocumentRequested += HandlePrintDocumentRequested;

            LoadDocument(context, IsReadonlyMode);
        }

        private void HandlePrintDocumentRequested(object sender, EventArgs e)
        {
            _richEditControl.CommandProvider.Print.Execute(null);
        }

        private void HandleDocumentNeedsReload(object sender, EventArgs e)
        {
            LoadDocument(_attachedContext, IsReadonlyMode);
        }

        private void LoadDocument(HtmlContentViewModelBase viewModel, bool readonlyMode)
        {
            ExecuteAction.OnUIThread(() =>
            {
                // A control already inside an update is skipped, so this load is dropped rather
                // than queued.
                if (_richEditControl.IsUpdateLocked)
                {
                    return;
                }

                // The handler is detached during the load so the rewrite does not trigger a
                // write-back. Readonly mode never re-attaches it.
                _richEditControl.LostFocus -= HandleRichEditControlLostFocus;

                _richEditControl.BeginUpdate();
                _richEditControl.Document.BeginUpdate();

                // Runs before the insert, because a changed provider makes the HTML be inserted
                // again even when its text is unchanged.
                var imageVisibilityChanged = ApplyImageVisibilityFromCurrentDataContext(ShowImagesForNachricht(viewModel));

                LoadDocumentWithInsertHtml(viewModel, imageVisibilityChanged);

                _richEditControl.Document.EndUpdate();
                _richEditControl.EndUpdate();

                if (!readonlyMode)
                {
                    _richEditControl.LostFocus += HandleRichEditControlLostFocus;
                }

                PrepareDocumentForEdit();
            });
        }

        private void LoadDocumentWithInsertHtml(HtmlContentViewModelBase viewModel, bool imageVisibilityChanged)
        {
            // Example: unchanged HTML with an unchanged image permission skips the insert. The
            // same HTML after images become allowed clears the document and inserts it again.
            if (!string.Equals(_currentContent, viewModel.HtmlContent, StringComparison.Ordinal) || imageVisibilityChanged)
            {
                _currentContent = viewModel.HtmlContent;

                var completeDocumentRange = _richEditControl.Document.CreateRange(0, _richEditControl.Document.Length);
                var position = _richEditControl.Document.CreatePosition(0);
                _richEditControl.Document.Delete(completeDocumentRange);
                _richEditControl.Document.InsertHtmlText(position, viewModel.HtmlContent, InsertOptions.MatchDestinationFormatting);
            }
        }

        private string GetActualHtmlContent()
        {
            var options = new HtmlDocumentExporterOptions
            {
                ExportRootTag = ExportRootTag.Html,
                CssPropertiesExportType = CssPropertiesExportType.Inline,
                EmbedImages = true,
                TabMarker = HtmlTabEscapeSequence,
            };

            try
            {
                // Exports the whole document with html as the root tag, inline CSS and images
                // embedded in the markup.
                return new HtmlExporter(_richEditControl.Model, options).Export();
            }
            catch (NullReferenceException ex) when (ex.StackTrace.Contains("DevExpress.Xpf.RichEdit.RichEditControl.get_Model()"))
            {
                return string.Empty;
            }
        }


        private void HandleRichEditControlLostFocus(object sender, RoutedEventArgs e)
        {
            SynchronizeContentsToViewModel();
        }

        private void SynchronizeContentsToViewModel()
        {
            // Unsubscribing around the write-back keeps a reload raised by ChangeDocumentData from
            // reinserting the control's own content. The trust and image flags are passed back
            // unchanged.
            _attachedContext.DocumentNeedsReload -= HandleDocumentNeedsReload;
            _attachedContext.ChangeDocumentData(GetActualHtmlContent(), _attachedContext.IsTrustedAbsender,
                _attachedContext.AllowAllImages);
            _attachedContext.DocumentNeedsReload += HandleDocumentNeedsReload;
        }

        internal void UnsubscribeAll()
        {
            if (_richEditControl != null)
            {
                _richEditControl.LostFocus -= HandleRichEditControlLostFocus;
                _richEditControl.DocumentLoaded -= HandleDocumentLoaded;
            }

            if (_attachedContext != null)
            {
                _attachedContext.DocumentNeedsReload -= HandleDocumentNeedsReload;

                _attachedContext.PrintDocumentRequested -= HandlePrintDocumentRequested;
            }
        }

        private bool ApplyImageVisibilityFromCurrentDataContext(bool allowAllImages)
        {
            // Example: the first call gets past this check. A later call with the same permission
            // returns false and leaves the provider in place.
            if (_providerHasBeenSetAtLeastOnce && allowAllImages == _currentAllowAllImages)
            {
                return false;
            }

            if (_richEditControl.GetService<IUriStreamService>() is not UriStreamService uriStreamService)
            {
                return false;
            }

            // A service holding exactly one provider has it removed, so the new provider replaces
            // it rather than joining it. With any other count nothing is removed.
            if (uriStreamService.Providers.Count == 1)
            {
                uriStreamService.UnregisterProvider(uriStreamService.Providers.Single());
            }

            _providerHasBeenSetAtLeastOnce = true;
            _currentAllowAllImages = allowAllImages;
            _currentProvider = allowAllImages ? WebUriStreamProvider : NoImagesStreamProvider;

            uriStreamService.RegisterProvider(_currentProvider);

            return true;
        }

        private static bool ShowImagesForNachricht(HtmlContentViewModelBase nachricht)
        {
            // Images load if the view model allows all images or the sender is trusted.
            return nachricht.AllowAllImages || nachricht.IsTrustedAbsender;
        }

        private void HandleDocumentLoaded(object sender, EventArgs e)
        {
            PrepareDocumentForEdit();
        }

        private void PrepareDocumentForEdit()
        {
            _richEditControl.Document.CaretPosition = _richEditControl.Document.Range.Start;

            foreach (var section in _richEditControl.Document.Sections.Where(section => section?.Margins != null))
            {
                section.Margins.Left = 0;
                section.Margins.Top = 0;
                section.Margins.Right = 0;
                section.Margins.Bottom = 0;
                section.Margins.HeaderOffset = 0;
                section.Margins.FooterOffset = 0;
            }

            // Ends any hidden or collapsed state once a document has been prepared.
            if (_richEditControl.Visibility != Visibility.Visible)
            {
                _richEditControl.Visibility = Visibility.Visible;
            }
        }
    }
}
