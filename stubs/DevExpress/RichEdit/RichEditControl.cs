// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Bars;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Model;

namespace DevExpress.Xpf.RichEdit;

/// <summary>The rich-text editor control; services are kept per control.</summary>
public class RichEditControl : Control, IRichEditControl, IDisposable
{
    public static readonly DependencyProperty HtmlTextProperty = DependencyProperty.Register(nameof(HtmlText), typeof(string), typeof(RichEditControl),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    private readonly Dictionary<Type, object> _services = new()
    {
        [typeof(DevExpress.Office.Services.IUriStreamService)] = new DevExpress.Office.Services.Implementation.UriStreamService()
    };

    public string HtmlText { get => (string)GetValue(HtmlTextProperty); set => SetValue(HtmlTextProperty, value); }
    /// <summary>
    /// Never assigned in this class, so it stays null unless a subclass sets it, unlike the
    /// DevExpress control, which always exposes its document.
    /// </summary>
    public Document Document { get; protected set; }
    public DocumentModel Model { get; } = new DocumentModel();
    public BarManagerActionCollection RibbonActions { get; } = new BarManagerActionCollection();
    public RichEditCommandProvider CommandProvider { get; } = new RichEditCommandProvider();

    public bool IsUpdateLocked { get; private set; }
    public Control KeyCodeConverter { get; } = new TextBox();

    public event EventHandler DocumentLoaded;

    public void BeginUpdate() => IsUpdateLocked = true;
    public void EndUpdate() => IsUpdateLocked = false;
    /// <summary>
    /// Does nothing in this stub; the DevExpress control shows its caret.
    /// </summary>
    public void ShowCaret() { }
    public void FocusKeyCodeTextBox() => KeyCodeConverter.Focus();

    /// <summary>
    /// Reads the whole stream as text whatever the format and ignores the last argument; the
    /// DevExpress control parses the given format into its document.
    /// </summary>
    public void LoadDocument(Stream stream, DocumentFormat format, bool updateDocumentImmediately)
    {
        using var reader = new StreamReader(stream);
        HtmlText = reader.ReadToEnd();
        Model.HtmlText = HtmlText;
        DocumentLoaded?.Invoke(this, EventArgs.Empty);
    }

    public T GetService<T>() where T : class => _services.TryGetValue(typeof(T), out var service) ? (T)service : null;
    public void ReplaceService<T>(T service) where T : class => _services[typeof(T)] = service;
    public void Dispose() { }
}
