/*
 * A ContentControl holding a multi-line TextBox that mirrors the HtmlContent of its ViewModel
 * dependency property. Text the user types goes to ChangeDocumentData. The box is reloaded from
 * HtmlContent when the ViewModel property changes or when the view model raises
 * DocumentNeedsReload. The _updating flag keeps these two directions apart.
 */
using System.Windows;
using System.Windows.Controls;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.RichTextEditor
{
    /// <summary>
    /// The answer text editor in its plainest form: the view model's HTML in a text box; what is typed goes back through
    /// <see cref="HtmlContentViewModelBase.ChangeDocumentData(string)"/>, a reload of the view model's document replaces the text.
    /// </summary>
    public class WawiRichTextEditor : ContentControl
    {
        /// <summary>
        /// The change callback passes the old and new values to OnViewModelChanged, so the event
        /// wiring follows whatever view model is bound.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(nameof(ViewModel), typeof(HtmlContentViewModelBase),
            typeof(WawiRichTextEditor), new PropertyMetadata(null, (d, e) => ((WawiRichTextEditor)d).OnViewModelChanged((HtmlContentViewModelBase)e.OldValue,
                (HtmlContentViewModelBase)e.NewValue)));

        private readonly TextBox _textBox = new() { AcceptsReturn = true, AcceptsTab = true, TextWrapping = TextWrapping.Wrap };
        /// <summary>
        /// True while code writes the text box, so the TextChanged handler does not send that text
        /// back as if the user had typed it.
        /// </summary>
        private bool _updating;

        public WawiRichTextEditor()
        {
            Content = _textBox;
            _textBox.TextChanged += (_, _) =>
            {
                if (!_updating)
                {
                    ViewModel?.ChangeDocumentData(_textBox.Text);
                }
            };
        }

        public HtmlContentViewModelBase ViewModel
        {
            get => (HtmlContentViewModelBase)GetValue(ViewModelProperty);
            set => SetValue(ViewModelProperty, value);
        }

        private void OnViewModelChanged(HtmlContentViewModelBase oldValue, HtmlContentViewModelBase newValue)
        {
            // Unhooking the old view model stops a replaced one from still reloading this editor.
            if (oldValue is not null)
            {
                oldValue.DocumentNeedsReload -= OnDocumentNeedsReload;
            }

            if (newValue is not null)
            {
                newValue.DocumentNeedsReload += OnDocumentNeedsReload;
            }

            // Loads the new view model's text at once; with null, the box is emptied.
            OnDocumentNeedsReload(this, System.EventArgs.Empty);
        }

        private void OnDocumentNeedsReload(object sender, System.EventArgs e)
        {
            // The flag is set around the assignment so that this programmatic change does not call
            // ChangeDocumentData.
            _updating = true;
            _textBox.Text = ViewModel?.HtmlContent ?? string.Empty;
            _updating = false;
        }
    }
}
