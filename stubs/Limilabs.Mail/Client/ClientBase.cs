// Stand-in for the Limilabs Mail.dll client base (not served): connect, TLS and login of Imap, Pop3 and Smtp,
// handed on to MailKit. Only the members the program calls.
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using MailKit;
using MailKit.Security;

namespace Limilabs.Client
{
    /// <summary>Raised by the server side of a mail protocol (rejected login, failed command).</summary>
    public class ServerException : Exception
    {
        public ServerException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }

    public sealed class SSLConfiguration
    {
        public bool CheckCertificateRevocation { get; set; } = true;

        public SslProtocols EnabledSslProtocols { get; set; } = SslProtocols.None;
    }

    public sealed class ServerCertificateValidateEventArgs : EventArgs
    {
        internal ServerCertificateValidateEventArgs(X509Certificate certificate, SslPolicyErrors sslPolicyErrors)
        {
            Certificate = certificate;
            SslPolicyErrors = sslPolicyErrors;
            IsValid = sslPolicyErrors == SslPolicyErrors.None;
        }

        public X509Certificate Certificate { get; }

        public SslPolicyErrors SslPolicyErrors { get; }

        public bool IsValid { get; set; }
    }

    /// <summary>
    /// Connect opens the socket at once; the protocol greeting follows on StartTLS (upgraded) or on the first
    /// command (plain), so a plain connection can still be upgraded as with the original library.
    /// </summary>
    public abstract class ClientBase : IDisposable
    {
        private Socket _pendingSocket;
        private string _host;
        private int _port;

        protected ClientBase(MailService client)
        {
            Client = client;
            Client.ServerCertificateValidationCallback = ValidateServerCertificate;
        }

        protected MailService Client { get; }

        public SSLConfiguration SSLConfiguration { get; } = new SSLConfiguration();

        public event EventHandler<ServerCertificateValidateEventArgs> ServerCertificateValidate;

        public int ReceiveTimeout
        {
            get => Client.Timeout;
            set => Client.Timeout = value;
        }

        /// <summary>
        /// Only the TCP socket is opened here, so a bad or missing server greeting surfaces on
        /// StartTLS or the first command rather than in this call.
        /// </summary>
        public void Connect(string host, int port)
        {
            var socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
            try
            {
                socket.Connect(host, port);
            }
            catch
            {
                socket.Dispose();
                throw;
            }

            _pendingSocket = socket;
            _host = host;
            _port = port;
        }

        public void ConnectSSL(string host, int port)
        {
            Run(() =>
            {
                ApplySslConfiguration();
                Client.Connect(host, port, SecureSocketOptions.SslOnConnect);
            });
        }

        public IAsyncResult BeginConnect(string host, int port) => Task.Run(() => Connect(host, port));

        public IAsyncResult BeginConnectSSL(string host, int port) => Task.Run(() => ConnectSSL(host, port));

        public void EndConnect(IAsyncResult result) => ((Task)result).GetAwaiter().GetResult();

        public void StartTLS()
        {
            if (_pendingSocket == null)
            {
                throw new InvalidOperationException("StartTLS needs a plain connection opened by Connect.");
            }

            var socket = _pendingSocket;
            _pendingSocket = null;
            Run(() =>
            {
                ApplySslConfiguration();
                Client.Connect(socket, _host, _port, SecureSocketOptions.StartTls);
            });
        }

        public void UseBestLogin(string user, string password) => Run(() =>
        {
            EnsureGreeted();
            Client.Authenticate(user, password);
        });

        public void Login(string user, string password) => Run(() =>
        {
            EnsureGreeted();
            Client.Authenticate(new SaslMechanismLogin(user, password));
        });

        public void LoginOAUTH2(string user, string accessToken) => Run(() =>
        {
            EnsureGreeted();
            Client.Authenticate(new SaslMechanismOAuth2(user, accessToken));
        });

        public void Close()
        {
            _pendingSocket?.Dispose();
            _pendingSocket = null;
            if (Client.IsConnected)
            {
                Run(() => Client.Disconnect(true));
            }
        }

        public void Dispose()
        {
            _pendingSocket?.Dispose();
            _pendingSocket = null;
            Client.Dispose();
        }

        /// <summary>Finishes a plain connection (greeting) before the first command.</summary>
        protected void EnsureGreeted()
        {
            if (_pendingSocket != null)
            {
                var socket = _pendingSocket;
                _pendingSocket = null;
                Client.Connect(socket, _host, _port, SecureSocketOptions.None);
            }

            if (!Client.IsConnected)
            {
                throw new InvalidOperationException("Not connected.");
            }
        }

        /// <summary>Runs a protocol step; answers of the server become <see cref="ServerException"/>.</summary>
        protected void Run(Action action) => Run(() =>
        {
            action();
            return 0;
        });

        protected T Run<T>(Func<T> func)
        {
            try
            {
                return func();
            }
            catch (MailKit.Security.AuthenticationException ex)
            {
                throw new ServerException(ex.Message, ex);
            }
            catch (CommandException ex)
            {
                throw new ServerException(ex.Message, ex);
            }
            catch (ProtocolException ex)
            {
                throw new ServerException(ex.Message, ex);
            }
        }

        private void ApplySslConfiguration()
        {
            Client.CheckCertificateRevocation = SSLConfiguration.CheckCertificateRevocation;
            Client.SslProtocols = SSLConfiguration.EnabledSslProtocols;
        }

        private bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            var args = new ServerCertificateValidateEventArgs(certificate, errors);
            ServerCertificateValidate?.Invoke(this, args);
            return args.IsValid;
        }
    }
}
