/*
 * Abstract base view model for editing an email channel. Every property reads from and writes to
 * EmailChannelModel, and selection properties find the entry in an injected data source whose
 * value equals the one stored in the model, returning null when none does. Commands and data
 * sources come in through the constructor, so derived view models pass their own lists. Changing
 * the authentication mode or the OAuth token key re-raises the three derived authentication flags.
 * RefreshData only reloads statuses here, and derived classes override it to reload their own
 * sources and then call this one.
 */
using System.Linq;
using CYLATRO.Wawi.Contracts.Mvcvm.Command;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Oauth.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.StatusVerwaltung;
using DevExpress.Mvvm;
using CYLATRO.Mailing;
using CYLATRO.Mvvm.DataSource;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEditView
{
    public abstract class PostfachViewModel : WawiViewModelBase
    {
        #region Fields

        /// <summary>
        /// Backing field for the test button's loading indicator, changed only through SetField.
        /// </summary>
        private bool _isTestButtonLoadingDecoratorActive;

        #endregion

        #region Constructor

        public PostfachViewModel(EmailChannelModelBase emailChannelModel,
                                 ObservableDataSource<ProtocolViewModel> availableProtocols,
                                 ObservableDataSource<CryptographyProviderViewModel> availableCryptographyProviders,
                                 AsyncCommand<PostfachViewModel> testConnectionCommand,
                                 ObservableDataSource<StatusViewModel> availableStatuses,
                                 ObservableDataSource<AuthentificationModeViewModel> availableAuthentificationModes,
                                 ObservableDataSource<OauthProviderViewModel> availableOauthProviders,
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

        #endregion

        #region Methods
        
        /// <summary>
        /// Derived classes call this after refreshing their own sources.
        /// </summary>
        public virtual void RefreshData()
        {
            AvailableStatuses.RefreshData();
        }

        #endregion

        #region Properties

        public string Name
        {
            get => EmailChannelModel.Name;
            set
            {
                EmailChannelModel.Name = value;

                RaisePropertyChanged(nameof(Name));
            }
        }

        public EmailChannelModelBase EmailChannelModel { get; }

        public ProtocolViewModel SelectedProtocolViewModel
        {
            // Returns null when the model's protocol has no entry in AvailableProtocols.
            get => AvailableProtocols.FirstOrDefault(protocolViewModel => protocolViewModel.Protocol ==
                                                                          EmailChannelModel.Protocol);
            set
            {
                // Reads value.Protocol, so this setter expects a non-null selection.
                EmailChannelModel.Protocol = value.Protocol;

                RaisePropertyChanged(nameof(SelectedProtocolViewModel));
            }
        }

        public ObservableDataSource<ProtocolViewModel> AvailableProtocols { get; }
        
        /// <summary>
        /// This pass-through property and Username, Password and Serveraddress raise no
        /// PropertyChanged, unlike Name and EmailAddress.
        /// </summary>
        public int Serverport
        {
            get => EmailChannelModel.ServerPort;
            set => EmailChannelModel.ServerPort = value;
        }

        public CryptographyProviderViewModel SelectedCryptographyProvider
        {
            // Selects by the Value of each provider, compared with the model's Cryptography; the
            // setter expects a non-null provider.
            get => AvailableCryptographyProviders.FirstOrDefault(cryptographyProviderViewModel => cryptographyProviderViewModel.Value == EmailChannelModel.Cryptography);
            set => EmailChannelModel.Cryptography = value.Value;
        }

        public AsyncCommand<PostfachViewModel> TestConnectionCommand { get; }

        public ObservableDataSource<CryptographyProviderViewModel> AvailableCryptographyProviders { get; }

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
        /// Toggles the test button's loading indicator; SetField updates the backing field and
        /// raises the change.
        /// </summary>
        public bool IsTestButtonLoadingDecoratorActive
        {
            get => _isTestButtonLoadingDecoratorActive;
            set => SetField(ref _isTestButtonLoadingDecoratorActive,
                            value,
                            nameof(IsTestButtonLoadingDecoratorActive),
                            false);
        }

        public ObservableDataSource<StatusViewModel> AvailableStatuses { get; }

        public ObservableDataSource<AuthentificationModeViewModel> AvailableAuthentificationModes { get; }

        public AuthentificationModeViewModel SelectedAuthentificationModeViewModel
        {
            get => AvailableAuthentificationModes.FirstOrDefault(mode =>
                                                                     mode.AuthentificationMode ==
                                                                     EmailChannelModel.AuthentificationMode);

            set
            {
                // Authentication mode feeds all three derived flags below, so they are raised here
                // even though this property itself is not.
                EmailChannelModel.AuthentificationMode = value.AuthentificationMode;

                RaisePropertiesChanged(nameof(IsOauthModeSelected), 
                                       nameof(IsOauthModeAndAuthenticated), 
                                       nameof(IsTestButtonEnabled));
            }
        }

        public ObservableDataSource<OauthProviderViewModel> AvailableOauthProviders { get; }

        public OauthProviderViewModel SelectedOauthProvider
        {
            // Matches by Provider; null when the stored provider is not in the list, and the
            // setter expects a non-null value.
            get => AvailableOauthProviders.FirstOrDefault(provider => provider.Provider ==
                                                                      EmailChannelModel.OauthProvider);
            set => EmailChannelModel.OauthProvider = value.Provider;
        }

        public AsyncCommand<PostfachViewModel> ConnectOauthCommand { get; }

        public OauthTokenKey OauthTokenKey
        {
            get => EmailChannelModel.OauthTokenKey;
            set
            {
                EmailChannelModel.OauthTokenKey = value;

                // Token key changes affect the OAuth-related flags as well, so the same three
                // names are raised as for a mode change.
                RaisePropertiesChanged(nameof(IsOauthModeSelected),
                                       nameof(IsOauthModeAndAuthenticated),
                                       nameof(IsTestButtonEnabled));
            } 
        }

        /// <summary>
        /// Basic yields true; Oauth yields true only while the token key equals OauthTokenKey.None;
        /// any other mode yields false.
        /// </summary>
        public bool IsOauthModeAndAuthenticated => SelectedAuthentificationModeViewModel.AuthentificationMode
                                                       switch
                                                       {
                                                           AuthentificationMode.Basic => true,
                                                           AuthentificationMode.Oauth =>
                                                               OauthTokenKey == OauthTokenKey.None,

                                                           _ => false
                                                       };

        /// <summary>
        /// True only for Oauth; Basic and any other mode give false.
        /// </summary>
        public bool IsOauthModeSelected => SelectedAuthentificationModeViewModel.AuthentificationMode
                                               switch
                                               {
                                                   AuthentificationMode.Basic => false,
                                                   AuthentificationMode.Oauth => true,
                                                   _                          => false
                                               };

        /// <summary>
        /// Basic always enables the test button; Oauth enables it only once a token key other than
        /// OauthTokenKey.None is set, so a fresh Oauth channel with None stays disabled until
        /// connected; other modes disable it.
        /// </summary>
        public bool IsTestButtonEnabled => SelectedAuthentificationModeViewModel.AuthentificationMode switch
                                           {
                                               AuthentificationMode.Basic => true,
                                               AuthentificationMode.Oauth =>
                                                   OauthTokenKey != OauthTokenKey.None,
                                               _ => false
                                           };

        #endregion
    }
}
