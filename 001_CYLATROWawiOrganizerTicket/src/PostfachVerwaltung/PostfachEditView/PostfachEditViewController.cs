/*
 * Drives the edit pane for one mail channel. SetEditModel wraps an outgoing or incoming channel
 * model in the matching view model, hands it option lists built once in the constructor, and keeps
 * group selection, delete mode and new-mail status in line with the model. OnInitializeAsync has
 * to run before statuses or the mail timeout are used, because it is the only place that loads
 * them. Two shared async commands either test a connection, by sending a test mail or running an
 * inbound check, or connect through OAuth. Name and protocol changes of the view model are raised
 * again as this controller's own events.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mailing;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Shared.Patterns.Observable;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Oauth.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.ApplicationServices;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Oauth;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Settings;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;
using CYLATRO.Wawi.Organizer.Ticket.Core.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.Core.Mailing.MailConnectionTest;
using CYLATRO.Wawi.Organizer.Ticket.NavBarGroup;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEditView.SelectEmailAdress;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenSelector;
using CYLATRO.Wawi.Organizer.Ticket.StatusVerwaltung;
using CYLATRO.Wawi.UserManagement.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEditView
{
    /// <summary>
    /// Owns a PostfachEditViewModel whose CurrentViewModel is swapped on every SetEditModel call,
    /// while the lookup lists and commands below are created once and shared by every view model it
    /// builds.
    /// </summary>
    public sealed class PostfachEditViewController : CYLATRO.Wawi.Contracts.Mvcvm.Controller.WawiContentControllerBase<PostfachEditViewModel>
    {
        private readonly ObservableDataSource<ProtocolViewModel> _inboundEmailProtocolViewModels;
        private readonly ObservableDataSource<ProtocolViewModel> _outboundEmailProtocolViewModels;
        private readonly ObservableDataSource<CryptographyProviderViewModel> _cryptoProviderViewModels;
        private readonly ObservableDataSource<AuthentificationModeViewModel> _authentificationModeViewModels;
        /// <summary>
        /// Both commands are shared by all channel view models, so each one receives the view model
        /// it should act on as its parameter.
        /// </summary>
        private readonly AsyncCommand<PostfachViewModel> _testConnectionCommand;
        private readonly AsyncCommand<PostfachViewModel> _connectOauthCommand;
        private readonly IMessageWindowService _messageWindowService;
        private readonly ObservableDataSource<EmailAusgangskanalModel> _ausgangspostfachModels;
        private readonly StatusListAggregate _statusListAggregate;
        private readonly ObservableDataSource<StatusViewModel> _availableStatuses;
        private readonly IDialogWindowService _dialogWindowService;
        private readonly GruppenSelectorController _gruppenSelectorController;
        private readonly ISendEmailService _sendEmailService;
        private readonly ITicketPostfachOauthService _ticketPostfachOauthService;
        private readonly ObservableDataSource<LoeschModusViewModel> _availableLoeschModus;
        private readonly ObservableDataSource<OauthProviderViewModel> _oauthProviderViewModels;
        internal event Action<PostfachViewModel> PostfachNameChanged;
        internal event Action<PostfachViewModel> PostfachProtocolChanged;
        /// <summary>
        /// Both fields are set from the same delegate in InjectCommitCommandRefreshRequestAction
        /// and are null until that method is called.
        /// </summary>
        private Action _onTestPostfachStartedAction;
        private Action _onTestPostfachEndedAction;
        /// <summary>
        /// Filled only in OnInitializeAsync, so GetStatusViewModels returns null before
        /// initialization has run.
        /// </summary>
        private IList<StatusViewModel> _statusViewModels;
        /// <summary>
        /// Stays TimeSpan.Zero until OnInitializeAsync reads the configured value, and only the
        /// password-based PostfachOptions receive it.
        /// </summary>
        private TimeSpan _timeout;

        /// <summary>
        /// Builds every shared lookup list and command up front so that switching between channels
        /// in SetEditModel only creates a new wrapper view model.
        /// </summary>
        public PostfachEditViewController(IMessageWindowService messageWindowService, ObservableDataSource<EmailAusgangskanalModel> ausgangspostfachModels, IUserAccountService userAccountService, IDialogWindowService dialogWindowService, IMessageHub messageHub, ISendEmailService sendEmailService, ITicketPostfachOauthService ticketPostfachOauthService)
        {
            _messageWindowService = messageWindowService;
            _ausgangspostfachModels = ausgangspostfachModels;
            _dialogWindowService = dialogWindowService;
            _sendEmailService = sendEmailService;
            _ticketPostfachOauthService = ticketPostfachOauthService;
            _gruppenSelectorController = new GruppenSelectorController(userAccountService, messageHub);
            ViewModel = new PostfachEditViewModel();
            // The edit view model's name and protocol events are forwarded through
            // HandlePostfachNameChanged and HandlePostfachProtocolChanged to this controller's
            // internal events.
            ViewModel.PostfachNameChanged += HandlePostfachNameChanged;
            ViewModel.PostfachProtocolChanged += HandlePostfachProtocolChanged;
            // A method group is passed here and for statuses, whereas the other lists get an
            // enumerable that is already built.
            _availableLoeschModus = new ObservableDataSource<LoeschModusViewModel>(GetLoeschModusViewModels);
            _inboundEmailProtocolViewModels = new ObservableDataSource<ProtocolViewModel>(GetInboundEmailProtocolViewModels());
            _outboundEmailProtocolViewModels = new ObservableDataSource<ProtocolViewModel>(GetOutboundEmailProtocolViewModels());
            _cryptoProviderViewModels = new ObservableDataSource<CryptographyProviderViewModel>(GetCryptoProviderViewModels());
            _authentificationModeViewModels = new ObservableDataSource<AuthentificationModeViewModel>(GetAuthentificationModeViewModels());
            _oauthProviderViewModels = new ObservableDataSource<OauthProviderViewModel>(GetOauthProviderViewModels());
            _testConnectionCommand = new AsyncCommand<PostfachViewModel>(TestPostfachAsync);
            _connectOauthCommand = new AsyncCommand<PostfachViewModel>(ConnectWithOauthAsync);
            _availableStatuses = new ObservableDataSource<StatusViewModel>(GetStatusViewModels);
            _statusListAggregate = new StatusListAggregate();
        }

        /// <summary>
        /// Detaches handlers from the previous view model and group selector, builds the view model
        /// that matches the model's runtime type, then attaches the handlers again to the new one.
        /// Outgoing models only get RefreshData, while incoming models also load groups, delete
        /// mode and new-mail status. Any other model type throws ArgumentException.
        /// </summary>
        public void SetEditModel(EmailChannelModelBase selectedItemPostfachModel)
        {
            if (ViewModel.CurrentViewModel != null)
            {
                // Without this unsubscription the old view model would keep invoking the
                // test-state actions after it is no longer shown.
                ViewModel.CurrentViewModel.PropertyChanged -= OnViewModelPropertyChanged;
            }

            // The group events stay detached while UpdateGruppenSelectionFor replaces the
            // selection, so any GruppeAdded or GruppeRemoved raised during loading is not written
            // back into a channel model.
            _gruppenSelectorController.GruppeAdded -= OnGruppeAdded;
            _gruppenSelectorController.GruppeRemoved -= OnGruppeRemoved;
            PostfachViewModel currentViewModel;
            if (selectedItemPostfachModel is EmailAusgangskanalModel ausgangspostfachModel)
            {
                currentViewModel = new AusgangspostfachViewModel(ausgangspostfachModel, _outboundEmailProtocolViewModels, _cryptoProviderViewModels, _testConnectionCommand, _availableStatuses, _authentificationModeViewModels, _oauthProviderViewModels, _connectOauthCommand);
                currentViewModel.RefreshData();
            }
            else if (selectedItemPostfachModel is EmailEingangskanalModel eingangspostfachModel)
            {
                var eingangspostfachViewModel = new EingangspostfachViewModel(eingangspostfachModel, _inboundEmailProtocolViewModels, _cryptoProviderViewModels, _testConnectionCommand, _ausgangspostfachModels, _availableStatuses, _gruppenSelectorController.ViewModel, _availableLoeschModus, _authentificationModeViewModels, _oauthProviderViewModels, _connectOauthCommand);
                // The selection is replaced before RefreshData, and the selector's view model was
                // already passed to the new view model's constructor.
                UpdateGruppenSelectionFor(eingangspostfachModel);
                eingangspostfachViewModel.RefreshData();
                // Picks the entry whose Modus equals the stored NachrichtenNachDemAbholenLoeschen
                // value and falls back to the first entry, so First throws if LoeschModus produces
                // no entries.
                eingangspostfachViewModel.SelectedLoeschModus = eingangspostfachViewModel.AvailableLoeschModus.FirstOrDefault(x => x.Modus == eingangspostfachModel.NachrichtenNachDemAbholenLoeschen) ?? eingangspostfachViewModel.AvailableLoeschModus.First();
                // Both keys are cast to IdentityKeyBase<TicketSystemKey>, so the == used is the
                // one resolved for that type. Without a match the first available status is taken,
                // and an empty status list makes First throw.
                eingangspostfachViewModel.StatusToUpdateOnNewMailsTo = eingangspostfachViewModel.AvailableStatuses.FirstOrDefault(x => (IdentityKeyBase<TicketSystemKey>)x.GetKey() == (IdentityKeyBase<TicketSystemKey>)eingangspostfachModel.StatusNeueNachricht) ?? eingangspostfachViewModel.AvailableStatuses.First();
                currentViewModel = eingangspostfachViewModel;
            }
            else
            {
                throw new ArgumentException("Unbekannte Postfachart.", nameof(selectedItemPostfachModel));
            }

            // CurrentViewModel is assigned before the handlers are attached, so the handlers only
            // see changes made after the switch.
            ViewModel.CurrentViewModel = currentViewModel;
            _gruppenSelectorController.GruppeAdded += OnGruppeAdded;
            _gruppenSelectorController.GruppeRemoved += OnGruppeRemoved;
            ViewModel.CurrentViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        /// <summary>
        /// Produces one view model per LoeschModus value, in the order Enum.GetValues returns them.
        /// </summary>
        private static IEnumerable<LoeschModusViewModel> GetLoeschModusViewModels()
        {
            return Enum.GetValues(typeof(LoeschModus)).OfType<LoeschModus>().Select(modus => new LoeschModusViewModel(modus));
        }

        /// <summary>
        /// Closes the group selector before the base closing logic runs.
        /// </summary>
        protected override void OnClosing()
        {
            _gruppenSelectorController.Close();
            base.OnClosing();
        }

        /// <summary>
        /// Removes the unchecked group key from the model, but only when the current view model is
        /// an incoming one that wraps an EmailEingangskanalModel; otherwise the event is ignored.
        /// </summary>
        private void OnGruppeRemoved(object sender, CheckableGruppeViewModel e)
        {
            var eingangspostfachViewModel = ViewModel.CurrentViewModel as EingangspostfachViewModel;
            if (eingangspostfachViewModel?.EmailChannelModel is EmailEingangskanalModel emailEingangskanal)
            {
                // Yield wraps the single key in a one-element sequence, because RemoveGruppen
                // takes a collection.
                emailEingangskanal.RemoveGruppen(e.Key.Yield());
            }
        }

        /// <summary>
        /// Adds the checked group key to the model, with the same incoming-only guard as
        /// OnGruppeRemoved.
        /// </summary>
        private void OnGruppeAdded(object sender, CheckableGruppeViewModel e)
        {
            var eingangspostfachViewModel = ViewModel.CurrentViewModel as EingangspostfachViewModel;
            if (eingangspostfachViewModel?.EmailChannelModel is EmailEingangskanalModel emailEingangskanal)
            {
                emailEingangskanal.AddGruppen(e.Key.Yield());
            }
        }

        /// <summary>
        /// Loads the model's GruppeKeys into the selector, replacing whatever selection the
        /// previous channel left behind.
        /// </summary>
        private void UpdateGruppenSelectionFor(EmailEingangskanalModel model)
        {
            _gruppenSelectorController.ReplaceSelection(model.GruppeKeys);
        }

        /// <summary>
        /// Runs on every property change of the current view model, whatever its name, and reports
        /// the current value of IsTestButtonLoadingDecoratorActive. Both actions are invoked
        /// without a null check, so InjectCommitCommandRefreshRequestAction must be called before
        /// the first property change.
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender is PostfachViewModel viewModel)
            {
                if (viewModel.IsTestButtonLoadingDecoratorActive)
                {
                    _onTestPostfachStartedAction.Invoke();
                }
                else
                {
                    _onTestPostfachEndedAction.Invoke();
                }
            }
        }

        private IList<StatusViewModel> GetStatusViewModels()
        {
            return _statusViewModels;
        }

        /// <summary>
        /// Loads the group selector's data source; this is separate from OnInitializeAsync and is
        /// awaited by the caller.
        /// </summary>
        internal async Task InitializeGruppenController()
        {
            await _gruppenSelectorController.LoadDatasource();
        }

        /// <summary>
        /// The timeout setting is in seconds, so a value of 30 becomes a TimeSpan of 00:00:30. The
        /// status aggregate is initialized before GetStatuses is read, and each status becomes one
        /// StatusViewModel in a list that is then kept for GetStatusViewModels.
        /// </summary>
        protected override async Task OnInitializeAsync()
        {
            _timeout = TimeSpan.FromSeconds(SettingsService.GetTimeoutForMailSendAndReceiveInSeconds());
            _statusListAggregate.Initialize();
            _statusViewModels = _statusListAggregate.GetStatuses().Select(statusAggregate => new StatusViewModel(statusAggregate)).ToList();
            await base.OnInitializeAsync();
        }

        private void HandlePostfachProtocolChanged(object sender, PostfachViewModel postfachViewModel)
        {
            PostfachProtocolChanged?.Invoke(postfachViewModel);
        }

        /// <summary>
        /// Sets up OAuth only when the view model has no token key yet: it creates a config keyed
        /// by the channel name, gets an authorization for that config id, logs in, and then copies
        /// the email address, token key and server address into the view model. If a token key
        /// already exists, only the loading flag is toggled.
        /// </summary>
        private async Task ConnectWithOauthAsync(PostfachViewModel ausgangspostfachViewModel)
        {
            // A name is required because both CreateOauthConfig and the cleanup in the catch block
            // identify the config by it.
            if (string.IsNullOrEmpty(ausgangspostfachViewModel.Name))
            {
                _messageWindowService.ShowMessage(Resources.Postfachverwaltung_Validierung_NameFehlt);
                return;
            }

            ausgangspostfachViewModel.IsTestButtonLoadingDecoratorActive = true;
            try
            {
                if (ausgangspostfachViewModel.OauthTokenKey == OauthTokenKey.None)
                {
                    var oauthConfig = _ticketPostfachOauthService.CreateOauthConfig(ausgangspostfachViewModel.SelectedOauthProvider.Provider, ausgangspostfachViewModel.Name);
                    var authorization = _ticketPostfachOauthService.GetAuthorization(oauthConfig.Id);
                    var tokenKey = await _ticketPostfachOauthService.LoginAsync(authorization, oauthConfig.Id);
                    ausgangspostfachViewModel.EmailAddress = _ticketPostfachOauthService.GetEmailFromAuthorization(authorization);
                    ausgangspostfachViewModel.OauthTokenKey = tokenKey.Key;
                    ausgangspostfachViewModel.Serveraddress = oauthConfig.ServerAdress;
                }
            }
            catch (Exception ex)
            {
                // Any failure removes the config created under this name, so the next attempt
                // starts again from an unconfigured channel, and the exception text is shown as a
                // warning.
                _ticketPostfachOauthService.RemoveOauthConfig(ausgangspostfachViewModel.Name);
                _messageWindowService.ShowMessage(ex.Message, Resources.Postfachverwaltung_VerbindungTesten_MessageBox_UnbekannterFehler, MessageBoxButton.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Always clears the loading flag, so OnViewModelPropertyChanged reports that the
                // operation has ended even after an error.
                ausgangspostfachViewModel.IsTestButtonLoadingDecoratorActive = false;
            }
        }

        /// <summary>
        /// Uses the send test for send protocols and the receive test for all others, then shows a
        /// message box whose text comes from GetMessageBoxText and whose icon is a checkmark on
        /// success or a warning otherwise. Setting the loading flag on and off triggers the
        /// injected started and ended actions through OnViewModelPropertyChanged.
        /// </summary>
        private async Task TestPostfachAsync(PostfachViewModel postfachViewModel)
        {
            postfachViewModel.IsTestButtonLoadingDecoratorActive = true;
            PostfachTestResult testResult;
            if (postfachViewModel.SelectedProtocolViewModel.Protocol.IsSendProtocol())
            {
                testResult = await TestSendPostfachAsync(postfachViewModel);
            }
            else
            {
                testResult = await TestReceivePostfach(postfachViewModel);
            }

            _messageWindowService.ShowMessage(GetMessageBoxText(testResult), Resources.Postfachverwaltung_VerbindungTesten_MessageBox_Titel, MessageBoxButton.OK,
                testResult.Success ? MessageBoxIcon.Checkmark : MessageBoxIcon.Warning);
            postfachViewModel.IsTestButtonLoadingDecoratorActive = false;
        }

        /// <summary>
        /// OAuth options carry only the mode, email address and server address, with a null token,
        /// and the tester also receives the OAuth service. Password options add user, password,
        /// port, the channel model's Cryptography and the configured timeout. The tester's task is
        /// returned without being awaited here.
        /// </summary>
        private Task<PostfachTestResult> TestReceivePostfach(PostfachViewModel postfachViewModel)
        {
            PostfachOptions postfachOptions;
            if (postfachViewModel.SelectedAuthentificationModeViewModel.AuthentificationMode == AuthentificationMode.OAuth)
            {
                postfachOptions = new PostfachOptions(postfachViewModel.SelectedAuthentificationModeViewModel.AuthentificationMode, postfachViewModel.EmailAddress, postfachViewModel.Serveraddress, null);
            }
            else
            {
                // Cryptography is read from the underlying EmailChannelModel, while the other
                // values come from the view model fields.
                postfachOptions = new PostfachOptions(postfachViewModel.Username, postfachViewModel.Password, postfachViewModel.Serverport, postfachViewModel.EmailChannelModel.Cryptography, postfachViewModel.Serveraddress, postfachViewModel.EmailAddress, _timeout);
            }

            var tester = new EmailPostfachTester(postfachOptions, _ticketPostfachOauthService);
            var postfachTestResult = tester.TestEingangsPostfachAsync(postfachViewModel.SelectedProtocolViewModel.Protocol, postfachViewModel.Name);
            return postfachTestResult;
        }

        /// <summary>
        /// Asks the user for a target address in a dialog and, only after a commit with a non-empty
        /// address, sends a test mail through the configured channel. Any exception in the dialog,
        /// OAuth renewal or sending becomes a NotSuccessful result that carries the exception
        /// message.
        /// </summary>
        private async Task<PostfachTestResult> TestSendPostfachAsync(PostfachViewModel postfachViewModel)
        {
            try
            {
                // The using block disposes the dialog controller once the address has been read
                // and the mail has been sent.
                using (var controller = new SelectEmailAdressDialogController(new SelectEmailAdressController()))
                {
                    var dialogResult = _dialogWindowService.ShowDialog(controller);
                    if (dialogResult.Command is CommitSelectEmailAdressDialogCommand)
                    {
                        string targetAdress = controller.GetUserSelectedMailAdress();
                        if (!string.IsNullOrEmpty(targetAdress))
                        {
                            PostfachOptions ausgangspostfachOptions;
                            if (postfachViewModel.SelectedAuthentificationModeViewModel.AuthentificationMode == AuthentificationMode.OAuth)
                            {
                                // Renews the OAuth login stored under the channel name and uses
                                // its access token, unlike the receive test, which passes a null
                                // token.
                                var authorization = await _ticketPostfachOauthService.TryRenewLoginAsync(postfachViewModel.Name).ConfigureAwait(false);
                                ausgangspostfachOptions = new PostfachOptions(postfachViewModel.SelectedAuthentificationModeViewModel.AuthentificationMode, postfachViewModel.EmailAddress, postfachViewModel.Serveraddress, authorization.AccessToken);
                            }
                            else
                            {
                                ausgangspostfachOptions = new PostfachOptions(postfachViewModel.Username, postfachViewModel.Password, postfachViewModel.Serverport, postfachViewModel.EmailChannelModel.Cryptography, postfachViewModel.Serveraddress, postfachViewModel.EmailAddress, _timeout);
                            }

                            // The sender address is taken from the options, that is, the view
                            // model's EmailAddress, and the mail is sent to the address chosen in
                            // the dialog.
                            var emailChannel = new EmailOutputChannel(ausgangspostfachOptions, targetAdress, ausgangspostfachOptions.EmailAdresse, postfachViewModel.Name);
                            await _sendEmailService.SendMessageAsync(emailChannel,
                                Resources.Postfachverwaltung_AusgangspostfachTesten_Testnachricht_Betreff,
                                Resources.Postfachverwaltung_AusgangspostfachTesten_Testnachricht_Inhalt, ausgangspostfachOptions.Timeout);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return PostfachTestResult.NotSuccessful(ex, ex.Message);
            }

            return PostfachTestResult.Successful();
        }

        /// <summary>
        /// A successful result gives the success text, and a failure with an empty or null message
        /// gives the generic error text. Otherwise the result's own error message is shown.
        /// </summary>
        private static string GetMessageBoxText(PostfachTestResult postfachTestResult)
        {
            if (postfachTestResult.Success)
            {
                return Resources.Postfachverwaltung_VerbindungTesten_MessageBox_Erfolg;
            }
            else if (string.IsNullOrEmpty(postfachTestResult.ErrorMessage))
            {
                return Resources.Postfachverwaltung_VerbindungTesten_MessageBox_UnbekannterFehler;
            }
            else
            {
                return postfachTestResult.ErrorMessage;
            }
        }

        /// <summary>
        /// Keeps the protocols that IsSendProtocol accepts, minus Keines, so the outgoing protocol
        /// choice never offers Keines.
        /// </summary>
        private static IEnumerable<ProtocolViewModel> GetOutboundEmailProtocolViewModels()
        {
            return Enum.GetValues(typeof(Protocol))
                .OfType<Protocol>()
                .Where(protocol => protocol.IsSendProtocol() && protocol != Protocol.Keines)
                .Select(protocol => new ProtocolViewModel(protocol));
        }

        /// <summary>
        /// Same filter as for outgoing channels, but using IsReceiveProtocol.
        /// </summary>
        private static IEnumerable<ProtocolViewModel> GetInboundEmailProtocolViewModels()
        {
            return Enum.GetValues(typeof(Protocol))
                .OfType<Protocol>()
                .Where(protocol => protocol.IsReceiveProtocol() && protocol != Protocol.Keines)
                .Select(protocol => new ProtocolViewModel(protocol));
        }

        /// <summary>
        /// Offers every VerschluesselungsTyp value without filtering.
        /// </summary>
        private static IEnumerable<CryptographyProviderViewModel> GetCryptoProviderViewModels()
        {
            return Enum.GetValues(typeof(VerschluesselungsTyp)).OfType<VerschluesselungsTyp>().Select(verschluesselungsTyp => new CryptographyProviderViewModel(verschluesselungsTyp));
        }
        private static IEnumerable<AuthentificationModeViewModel> GetAuthentificationModeViewModels()
        {
            return Enum.GetValues(typeof(AuthentificationMode)).OfType<AuthentificationMode>().Select(authentificationMode => new AuthentificationModeViewModel(authentificationMode));
        }
        /// <summary>
        /// Every provider except Unknown, so the OAuth provider list offers only concrete
        /// providers.
        /// </summary>
        private static IEnumerable<OauthProviderViewModel> GetOauthProviderViewModels()
        {
            return Enum.GetValues(typeof(TicketOauthProvider)).OfType<TicketOauthProvider>().Select(provider => new OauthProviderViewModel(provider)).Where(x=>x.Provider != TicketOauthProvider.Unknown);
        }
        private void HandlePostfachNameChanged(object sender, PostfachViewModel postfachViewModel)
        {
            PostfachNameChanged?.Invoke(postfachViewModel);
        }

        /// <summary>
        /// Returns false when no channel has been selected yet, because CurrentViewModel is null in
        /// that case.
        /// </summary>
        internal bool IsTestPostfachRunning()
        {
            return ViewModel.CurrentViewModel?.IsTestButtonLoadingDecoratorActive ?? false;
        }

        /// <summary>
        /// Stores the one delegate for both the start and the end of a test, so the caller gets the
        /// same callback in both cases and can check IsTestPostfachRunning to tell them apart.
        /// </summary>
        internal void InjectCommitCommandRefreshRequestAction(Action onPostfachTestEnded)
        {
            _onTestPostfachEndedAction = _onTestPostfachStartedAction = onPostfachTestEnded;
        }
    }
}
