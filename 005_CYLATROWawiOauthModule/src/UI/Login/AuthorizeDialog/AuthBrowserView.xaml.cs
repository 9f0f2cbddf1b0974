using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using CYLATRO.Wawi.Style.Controls;
using CYLATRO.Wawi.Style.Controls.Browser;

namespace CYLATRO.Wawi.Oauth.Module.UI.Login.AuthorizeDialog
{
    /// <summary>
    /// Interaction logic for <see cref="AuthBrowserView"/>.
    /// </summary>
    public partial class AuthBrowserView : CylatroUserControl, IViewFor<AuthBrowserViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AuthBrowserView"/> class.
        /// </summary>
        public AuthBrowserView()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Backs the embedded auth browser; it only supplies the URL to load and ignores web messages.
    /// </summary>
    internal class AuthBrowserViewModel : DeprecatedViewModelBase, IBrowserControlCallback
    {
        private string _url;

        /// <inheritdoc />
        public event WebMessageSendEventHandler WebMessageSend;

        public string Url
        {
            get => _url;
            // The setter is internal so only this module can point the browser at an authorization
            // URL.
            internal set => SetField(ref _url, value);
        }

        /// <inheritdoc />
        public Task WebMessageReceivedAsync(string webMessageAsJson, CancellationToken cancellationToken = default)
        {
            // Not needed here
            return Task.CompletedTask;
        }
    }
}
