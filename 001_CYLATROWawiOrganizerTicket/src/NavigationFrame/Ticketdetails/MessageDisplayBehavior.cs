/*
 * Shows a view model's HTML in a DevExpress RichEditControl and, in editable mode, writes edits
 * back to it. Attaching a view model subscribes to its reload and print events and loads its HTML
 * on the UI thread. Each load first registers the image provider that matches the view model's
 * image permission in the control's URI stream service. It then replaces the document text only if
 * the HTML or the image permission changed. When an editable control loses focus, the document is
 * exported to HTML and passed to the view model while the reload handler is detached. After every
 * load or DocumentLoaded event, the caret moves to the start, section margins are set to zero and
 * the control is made visible.
 */
using System;
using System.Linq;
using DevExpress.Office.Export.Html;
using DevExpress.Office.Services;
using DevExpress.Office.Services.Implementation;
using DevExpress.Xpf.RichEdit;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Export;
using DevExpress.XtraRichEdit.Export.Html;
using DevExpress.XtraRichEdit.Model;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.TicketDetails;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails
{
    internal sealed class MessageDisplayBehavior
    {
        /// <summary>
        /// Tab marker used by the HTML export: seven non-breaking spaces plus one ordinary space,
        /// so a tab keeps a visible width in the exported HTML.
        /// </summary>
        private static readonly string HtmlTabEscapeSequence = string.Concat(Enumerable.Repeat("&nbsp;", 7)) + " ";
        /// <summary>
        /// Both providers are shared by every instance, and only one of them is registered in a
        /// control's URI stream service at a time.
        /// </summary>
        private static readonly IUriStreamProvider WebUriStreamProvider = new WebUriStreamProvider();
        private static readonly IUriStreamProvider NoImagesStreamProvider = new PreventUnknownSourceImageDisplayStreamProvider();
        private HtmlContentViewModelBase _attachedContext;
        private readonly RichEditControl _richEditControl;

        /// <summary>
        /// HTML last inserted into the document; an ordinal comparison with it lets an unchanged
        /// reload skip reinsertion.
        /// </summary>
        private string _currentContent;
        private IUriStreamProvider _currentProvider;
        private bool _currentAllowAllImages;
        /// <summary>
        /// Until this is true, _currentAllowAllImages holds only its default, so the first call
        /// must register a provider even when the requested state is false.
        /// </summary>
        private bool _providerHasBeenSetAtLeastOnce;

        public MessageDisplayBehavior(RichEditControl richEditControl, bool isReadonlyMode)
        {
            IsReadonlyMode = isReadonlyMode;
            _richEditControl = richEditControl;            
            // This subscription stays in place until UnsubscribeAll.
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
            // Removing the handler before adding it means a context attached twice still has one
            // handler, so one event causes one load or one print.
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
            // Reloads the context attached last, not the sender.
            LoadDocument(_attachedContext, IsReadonlyMode);
        }

        private void LoadDocument(HtmlContentViewModelBase viewModel, bool readonlyMode)
        {
            ExecuteAction.OnUIThread(() =>
            {
                // If the control is already inside an update batch, this load is dropped and
                // nothing retries it; the content changes only on the next reload.
                if (_richEditControl.IsUpdateLocked)
                {
                    return;
                }

                // The handler stays off during the rebuild and is added back only for editable
                // controls, so read-only controls never write back.
                _richEditControl.LostFocus -= HandleRichEditControlLostFocus;

                // The image provider is set inside these update brackets, before the HTML is
                // inserted. The brackets close in reverse order below.
                _richEditControl.BeginUpdate();
                _richEditControl.Document.BeginUpdate();

                // Images are shown if AllowAllImages or IsTrustedAbsender is set. A change of that
                // state forces reinsertion even if the HTML is identical.
                var imageStateChanged = ApplyImageVisibilityFromCurrentDataContext(ShowImagesForNachricht(viewModel));
                LoadDocumentWithInsertHtml(viewModel, imageStateChanged);

                _richEditControl.Document.EndUpdate();
                _richEditControl.EndUpdate();

                if (!readonlyMode)
                {
                    _richEditControl.LostFocus += HandleRichEditControlLostFocus;
                }

                // Runs after EndUpdate, so the caret and margin changes apply to the content just
                // inserted.
                PrepareDocumentForEdit();
            });
        }

        private void LoadDocumentWithInsertHtml(HtmlContentViewModelBase viewModel, bool imageVisibilityChanged)
        {
            // On the first load _currentContent is null, so any non-null HTML is inserted.
            // Identical HTML with an unchanged image state leaves the document untouched.
            if (!string.Equals(_currentContent, viewModel.HtmlContent, StringComparison.Ordinal) || imageVisibilityChanged)
            {
                _currentContent = viewModel.HtmlContent;
                // The whole document is deleted and the new HTML is inserted at position 0,
                // matching the destination's formatting.
                DocumentRange range = _richEditControl.Document.CreateRange(0, _richEditControl.Document.Length);
                DocumentPosition position = _richEditControl.Document.CreatePosition(0);
                _richEditControl.Document.Delete(range);
                _richEditControl.Document.InsertHtmlText(position, viewModel.HtmlContent, InsertOptions.MatchDestinationFormatting);
            }
        }

        private string GetActualHtmlContent()
        {
            // Inline CSS and embedded images make the exported string independent of separate
            // stylesheets or image files.
            var options = new HtmlDocumentExporterOptions
            {
                ExportRootTag = ExportRootTag.Html,
                CssPropertiesExportType = CssPropertiesExportType.Inline,
                EmbedImages = true,
                TabMarker = HtmlTabEscapeSequence
            };

            try
            {
                var exporter = new HtmlExporter((DocumentModel)_richEditControl.Model, options);
                return exporter.Export();
            }
            catch (NullReferenceException ex)
            {
                // Only a NullReferenceException raised inside the RichEditControl.Model getter
                // becomes an empty string; any other one is rethrown.
                if (ex.StackTrace.Contains("DevExpress.Xpf.RichEdit.RichEditControl.get_Model()"))
                {
                    return string.Empty;
                }

                throw;
            }
        }

        private void HandleRichEditControlLostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SynchronizeContentsToViewModel();
        }

        private void SynchronizeContentsToViewModel()
        {
            _attachedContext.DocumentNeedsReload -= HandleDocumentNeedsReload;
            // The image flags are passed back unchanged. The reload handler is off around this
            // call, so a reload raised by the write is not handled here.
            _attachedContext.ChangeDocumentData(GetActualHtmlContent(), _attachedContext.IsTrustedAbsender, _attachedContext.AllowAllImages);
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
            }
        }

        /// <summary>
        /// Updates <see cref="_currentProvider"/> and registers it in <see cref="IUriStreamService"/>
        /// only when current image visibility state differs from the newly set <paramref name="allowAllImages"/> value.
        /// </summary>
        /// <param name="allowAllImages">Newly set <see cref="HtmlContentViewModelBase.AllowAllImages"/> value.</param>
        /// <returns>True when image visibility was changed, otherwise False.</returns>
        private bool ApplyImageVisibilityFromCurrentDataContext(bool allowAllImages)
        {
            // Example: the first call with false registers NoImagesStreamProvider and returns
            // true; a second call with false returns false.
            if (_providerHasBeenSetAtLeastOnce && allowAllImages == _currentAllowAllImages)
            {
                return false;
            }

            var uriStreamService = _richEditControl.GetService<IUriStreamService>() as UriStreamService;
            // State is not recorded here, so a later call tries the registration again.
            if (uriStreamService == null)
            {
                return false;
            }

            // A provider is removed only when exactly one is registered; with zero or several, the
            // new provider is added alongside the others.
            if (uriStreamService.Providers.Count == 1)
            {
                uriStreamService.UnregisterProvider(uriStreamService.Providers.Single());
            }

            _providerHasBeenSetAtLeastOnce = true;
            _currentAllowAllImages = allowAllImages;
            _currentProvider = allowAllImages
                ? WebUriStreamProvider
                : NoImagesStreamProvider;

            uriStreamService.RegisterProvider(_currentProvider);
            return true;
        }

        private static bool ShowImagesForNachricht(HtmlContentViewModelBase nachricht)
        {
            return nachricht.AllowAllImages || nachricht.IsTrustedAbsender;
        }

        private void HandleDocumentLoaded(object sender, EventArgs e)
        {
            PrepareDocumentForEdit();
        }

        private void PrepareDocumentForEdit()
        {
            _richEditControl.Document.CaretPosition = _richEditControl.Document.Range.Start;
            // Sections, or sections whose Margins are null, are skipped.
            var sectionsWithMargins = _richEditControl.Document.Sections.Where(section => section?.Margins != null);

            foreach (Section section in sectionsWithMargins)
            {
                section.Margins.Left = 0;
                section.Margins.Top = 0;
                section.Margins.Right = 0;
                section.Margins.Bottom = 0;
                section.Margins.HeaderOffset = 0;
                section.Margins.FooterOffset = 0;
            }

            // The control becomes visible once the first document has been prepared.
            if (_richEditControl.Visibility != System.Windows.Visibility.Visible)
            {
                _richEditControl.Visibility = System.Windows.Visibility.Visible;
            }
        }
    }
}
