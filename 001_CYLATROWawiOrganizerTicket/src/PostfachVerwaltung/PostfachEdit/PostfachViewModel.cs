/*
 * Base view model for editing one mail channel, where almost every property reads and writes
 * straight through to the wrapped EmailChannelModel. Selections such as protocol, cryptography,
 * authentication mode and OAuth provider are not stored here. They are found by matching the
 * channel's raw value against the injected option lists, and setting one writes that value back.
 * Only some setters raise change notifications, and those notifications drive
 * PostfachEditViewModel's events and the OAuth-related flags the view binds to.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using DevExpress.Mvvm;
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Mailing;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.StatusVerwaltung;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit
{
    public abstract class PostfachViewModel : WawiViewModelBase
    {
        private bool _isTestButtonLoadingDecoratorActive;

        /// <summary>
        /// Stores the shared option sources and commands supplied by the caller; the two commands
        /// take the mailbox view model itself as their parameter.
        /// </summary>
        protected PostfachViewModel(EmailChannelModelBase emailChannelModel, ObservableDataSource<ProtocolViewModel> availableProtocols,
            ObservableDataSource<CryptographyProviderViewModel> availableCryptographyProviders,
            AsyncCommand<PostfachViewModel> testConnectionCommand, ObservableDataSource<StatusViewModel> availableStatuses,
            ObservableDataSource<AuthentificationModeViewModel> availableAuthentificationModes, ObservableDataSource<OauthProviderViewModel> availableOauthProviders,
            AsyncCommand<PostfachViewModel> connectOauthCommand)
        {
            EmailChannelModel = emailChannelModel;
            AvailableProtocols = availableProtocols;
            AvailableCryptographyProviders = availableCryptographyProviders;
            TestConnectionCommand = testConnectionCommand;
            AvailableStatuses = availableStatuses;
            AvailableAuthentificationModes = availableAuthentificationModes;
            AvailableOauthProviders = availableOauthProviders;
            ConnectOauthCommand = connectOauthCommand;
        }

        /// <summary>
        /// The single source of truth for all edit fields; this view model keeps no copy of its
        /// own.
        /// </summary>
        public EmailChannelModelBase EmailChannelModel { get; }
        public ObservableDataSource<ProtocolViewModel> AvailableProtocols { get; }
        public AsyncCommand<PostfachViewModel> TestConnectionCommand { get; }
        public ObservableDataSource<CryptographyProviderViewModel> AvailableCryptographyProviders { get; }
        public ObservableDataSource<StatusViewModel> AvailableStatuses { get; }
        public ObservableDataSource<AuthentificationModeViewModel> AvailableAuthentificationModes { get; }
        public ObservableDataSource<OauthProviderViewModel> AvailableOauthProviders { get; }
        public AsyncCommand<PostfachViewModel> ConnectOauthCommand { get; }

        public string Name
        {
            get => EmailChannelModel.Name;
            set
            {
                EmailChannelModel.Name = value;
                // Needed because PostfachEditViewModel listens for this exact property name to
                // raise PostfachNameChanged.
                RaisePropertyChanged(nameof(Name));
            }
        }

        public ProtocolViewModel SelectedProtocolViewModel
        {
            // Returns the first option whose Protocol equals the channel's protocol, or null if no
            // option matches. The setter reads value.Protocol, so it expects a non-null value.
            get => AvailableProtocols.FirstOrDefault(protocolViewModel => protocolViewModel.Protocol == EmailChannelModel.Protocol);
            set
            {
                EmailChannelModel.Protocol = value.Protocol;
                RaisePropertyChanged(nameof(SelectedProtocolViewModel));
            }
        }

        /// <summary>
        /// Write-through with no change notification, like Username, Password and Serveraddress
        /// below.
        /// </summary>
        public int Serverport
        {
            get => EmailChannelModel.ServerPort;
            set => EmailChannelModel.ServerPort = value;
        }

        public CryptographyProviderViewModel SelectedCryptographyProvider
        {
            // Lookup works the same way as for the protocol, matching on Value against the
            // channel's Cryptography.
            get => AvailableCryptographyProviders.FirstOrDefault(cryptographyProviderViewModel =>
                cryptographyProviderViewModel.Value == EmailChannelModel.Cryptography);
            set => EmailChannelModel.Cryptography = value.Value;
        }

        public string Username
        {
            get => EmailChannelModel.Username;
            set => EmailChannelModel.Username = value;
        }

        public string EmailAddress
        {
            get => EmailChannelModel.EmailAddress;
            set
            {
                EmailChannelModel.EmailAddress = value;
                RaisePropertyChanged(nameof(EmailAddress));
            }
        }

        public string Password
        {
            get => EmailChannelModel.UserPassword;
            set => EmailChannelModel.UserPassword = value;
        }

        public string Serveraddress
        {
            get => EmailChannelModel.ServerAddress;
            set => EmailChannelModel.ServerAddress = value;
        }

        /// <summary>
        /// The only state held here rather than in the channel model; SetField raises the change
        /// notification for it.
        /// </summary>
        public bool IsTestButtonLoadingDecoratorActive
        {
            get => _isTestButtonLoadingDecoratorActive;
            set => SetField(ref _isTestButtonLoadingDecoratorActive, value, nameof(IsTestButtonLoadingDecoratorActive));
        }

        public AuthentificationModeViewModel SelectedAuthentificationModeViewModel
        {
            // Both the mode lookup and the flags below expect the channel's mode to be one of
            // AvailableAuthentificationModes; otherwise this returns null, and the flags throw
            // when they read its mode.
            get => AvailableAuthentificationModes.FirstOrDefault(mode => mode.AuthentificationMode == EmailChannelModel.AuthentificationMode);
            set
            {
                EmailChannelModel.AuthentificationMode = value.AuthentificationMode;
                // All three computed flags depend on the mode, so they are re-announced to let
                // bindings re-evaluate them.
                RaisePropertiesChanged(nameof(IsOauthModeSelected), nameof(IsOauthModeAndAuthenticated), nameof(IsTestButtonEnabled));
            }
        }

        public OauthProviderViewModel SelectedOauthProvider
        {
            get => AvailableOauthProviders.FirstOrDefault(provider => provider.Provider == EmailChannelModel.OauthProvider);
            set => EmailChannelModel.OauthProvider = value.Provider;
        }

        public OAuthTokenKey OauthTokenKey
        {
            get => EmailChannelModel.OauthTokenKey;
            set
            {
                EmailChannelModel.OauthTokenKey = value;
                // The flags also depend on the token key, so changing it re-announces the same
                // three.
                RaisePropertiesChanged(nameof(IsOauthModeSelected), nameof(IsOauthModeAndAuthenticated), nameof(IsTestButtonEnabled));
            }
        }

        /// <summary>
        /// Traced per mode: EmailAndPassword gives true whatever the token key is, while Oauth
        /// gives true only while OauthTokenKey equals OAuthTokenKey.None.
        /// </summary>
        public bool IsOauthModeAndAuthenticated =>
            SelectedAuthentificationModeViewModel.AuthentificationMode == AuthentificationMode.EmailAndPassword
            || (SelectedAuthentificationModeViewModel.AuthentificationMode == AuthentificationMode.Oauth &&
                OauthTokenKey == OAuthTokenKey.None);

        /// <summary>
        /// True only for the Oauth mode.
        /// </summary>
        public bool IsOauthModeSelected => SelectedAuthentificationModeViewModel.AuthentificationMode == AuthentificationMode.Oauth;

        /// <summary>
        /// Enabled for email and password, or for OAuth once a token key other than OAuthTokenKey.None
        /// exists. Any other mode, for example OAuth with no token yet, disables the test.
        /// </summary>
        public bool IsTestButtonEnabled => SelectedAuthentificationModeViewModel.AuthentificationMode == AuthentificationMode.EmailAndPassword
                                           || (SelectedAuthentificationModeViewModel.AuthentificationMode == AuthentificationMode.Oauth &&
                                               OauthTokenKey != OAuthTokenKey.None);

        /// <summary>
        /// Reloads only the status list here; derived mailbox types can override this to refresh
        /// more.
        /// </summary>
        public virtual void RefreshData()
        {
            AvailableStatuses.RefreshData();
        }
    }
}
