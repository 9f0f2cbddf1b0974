using System.Windows.Controls;
using System.Windows.Data;
using CYLATRO.Wawi.Style.Controls.Browser;
using Microsoft.Web.WebView2.Wpf;

namespace CYLATRO.Framework.UI.WPF.Controls.Browser;

/// <summary>
/// Browser embedded in a view (WebView2): shows the data context's <c>Url</c> and exchanges web
/// messages with a data context that is an <see cref="IBrowserControlCallback"/>.
/// </summary>
public class WebViewBrowserControl : ContentControl
{
    private readonly WebView2 _webView = new();
    private IBrowserControlCallback _callback;

    public WebViewBrowserControl()
    {
        Content = _webView;
        _webView.SetBinding(WebView2.SourceProperty, new Binding("Url"));
        _webView.WebMessageReceived += async (_, e) =>
        {
            if (_callback != null)
            {
                await _callback.WebMessageReceivedAsync(e.WebMessageAsJson);
            }
        };
        DataContextChanged += (_, e) =>
        {
            if (_callback != null)
            {
                _callback.WebMessageSend -= OnWebMessageSend;
            }

            _callback = e.NewValue as IBrowserControlCallback;
            if (_callback != null)
            {
                _callback.WebMessageSend += OnWebMessageSend;
            }
        };
    }

    private void OnWebMessageSend(object sender, string webMessageAsJson) => _webView.CoreWebView2?.PostWebMessageAsJson(webMessageAsJson);
}
