/*
 * Drives the edit pane of the mailbox administration. SetEditModel wraps an outgoing or incoming
 * mail channel model in a matching view model, hands it option lists, commands and the group
 * selector, and then listens to its changes. The option lists are data sources built once in the
 * constructor and shared by every view model this controller creates. The status list comes from a
 * list that only OnInitializeAsync fills, so initialization has to run before a mailbox is shown.
 * The test command either sends a test mail or checks an inbox and reports the result in a message
 * box on the UI thread. Group, name, protocol and test-running changes are written into the model
 * or passed on to the host.
 */
using DevExpress.Mvvm;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Mailing;
using CYLATRO.Mailing.Oauth;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Shared.Extensions;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.ApplicationServices;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Settings;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;
using CYLATRO.Wawi.Organizer.Ticket.Core.Mailing.MailConnectionTest;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenSelector;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;
using CYLATRO.Wawi.Organizer.Ticket.StatusVerwaltung;
using CYLATRO.Wawi.UserManagement.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit
{
    public sealed class PostfachEditViewController : WawiContentControllerBase<PostfachEditViewModel>
    {
        #region Fields

        /// <summary>
        /// Each option data source below is created once and handed unchanged to every view model
        /// built by SetEditModel, so all edited mailboxes share the same lists.
        /// </summary>
        private readonly ObservableDataSource<CryptographyProviderViewModel> _cryptoProviderViewModels;
        private readonly ObservableDataSource<ProtocolViewModel> _inboundEmailProtocolViewModels;
        private readonly ObservableDataSource<ProtocolViewModel> _outboundEmailProtocolViewModels;
        /// <summary>
        /// Bound to the test button of each view model; it runs TestPostfachAsync with that view
        /// model as argument.
        /// </summary>
        private readonly AsyncCommand<PostfachViewModel> _testConnectionCommand;
        private readonly IMessageWindowService _messageWindowService;
        private readonly ObservableDataSource<EmailAusgangskanalModel> _ausgangspostfachModels;

        private readonly ObservableDataSource<AuthentificationModeViewModel> _authentificationModeViewModels;

        /// <summary>
        /// Loaded in OnInitializeAsync; its statuses are turned into _statusViewModels there.
        /// </summary>
        private readonly StatusListAggregate _statusListAggregate;
        private readonly ObservableDataSource<StatusViewModel> _availableStatuses;
        /// <summary>
        /// Stays null until OnInitializeAsync assigns it; GetStatusViewModels hands this field to
        /// the _availableStatuses data source.
        /// </summary>
        private IList<StatusViewModel> _statusViewModels;
        private readonly IDialogWindowService _dialogWindowService;
        /// <summary>
        /// Set by InjectCommitCommandRefreshRequestAction together with
        /// _onTestPostfachStartedAction, so both hold the same delegate.
        /// </summary>
        private Action _onTestPostfachEndedAction;
        private Action _onTestPostfachStartedAction;
        private readonly GruppenSelectorController _gruppenSelectorController;
        private readonly ISendEmailService _sendEmailService;
        /// <summary>
        /// Used in the Oauth error path to remove a token; ConnectWithOauthAsync creates its own
        /// instance for the login itself.
        /// </summary>
        private readonly MailerOAuthService _mailerOAuthService;
        private readonly ObservableDataSource<LoeschModusViewModel> _availableLoeschModus;
        /// <summary>
        /// Zero until OnInitializeAsync reads the mail timeout setting; it is then passed into
        /// every options object the tests build.
        /// </summary>
        private TimeSpan _timeout;
        /// <summary>
        /// Bound to the Oauth connect button of each view model; it runs ConnectWithOauthAsync.
        /// </summary>
        private readonly AsyncCommand<PostfachViewModel> _connectOauthCommand;
        private readonly ObservableDataSource<OauthProviderViewModel> _oauthProviderViewModels;

        #endregion

        #region Constructor

        /// <inheritdoc />
        public PostfachEditViewController(IMessageWindowService messageWindowService, ObservableDataSource<EmailAusgangskanalModel> ausgangspostfachModels, IUserAccountService userAccountService, IDialogWindowService dialogWindowService, IMessageHub messageHub, ISendEmailService sendEmailService)
        {
            // Only the services and the outgoing channel list come from the caller; the Oauth
            // service and the group selector controller are created here and owned by this
            // instance.
            _messageWindowService = messageWindowService;
            _ausgangspostfachModels = ausgangspostfachModels;
            _dialogWindowService = dialogWindowService;
            _sendEmailService = sendEmailService;
            _mailerOAuthService = new MailerOAuthService();
            _gruppenSelectorController = new GruppenSelectorController(userAccountService, messageHub);

            // The pane view model and its two event subscriptions exist for the whole life of the
            // controller, while CurrentViewModel is replaced on each SetEditModel call.
            ViewModel = new PostfachEditViewModel();

            ViewModel.PostfachNameChanged += HandlePostfachNameChanged;
            ViewModel.PostfachProtocolChanged += HandlePostfachProtocolChanged;

            // This source gets a method group, while the sources below get the enumerables the
            // helper methods return.
            _availableLoeschModus = new ObservableDataSource<LoeschModusViewModel>(GetLoeschModusViewModels);
            _inboundEmailProtocolViewModels = new ObservableDataSource<ProtocolViewModel>(GetInboundEmailProtocolViewModels());
            _outboundEmailProtocolViewModels = new ObservableDataSource<ProtocolViewModel>(GetOutboundEmailProtocolViewModels());
            _cryptoProviderViewModels = new ObservableDataSource<CryptographyProviderViewModel>(GetCryptoProviderViewModels());
            _authentificationModeViewModels = new ObservableDataSource<AuthentificationModeViewModel>(GetAuthentificationModeViewModels());
            _oauthProviderViewModels = new ObservableDataSource<OauthProviderViewModel>(GetOauthProviderViewModels());
            // Both commands receive the view model as parameter, so one command instance serves
            // whichever mailbox is current.
            _testConnectionCommand = new AsyncCommand<PostfachViewModel>(TestPostfachAsync);
            _connectOauthCommand = new AsyncCommand<PostfachViewModel>(ConnectWithOauthAsync);

            // Reads _statusViewModels through a delegate, because that list only exists after
            // OnInitializeAsync.
            _availableStatuses = new ObservableDataSource<StatusViewModel>(GetStatusViewModels);
            _statusListAggregate = new StatusListAggregate();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Replaces the shown mailbox. Handlers are detached from the previous view model and the
        /// group selector first and attached again at the end, so old models get no further writes
        /// and no handler is added twice.
        /// </summary>
        public void SetEditModel(EmailChannelModelBase selectedItemPostfachModel)
        {
            if (ViewModel.CurrentViewModel is not null)
            {
                ViewModel.CurrentViewModel.PropertyChanged -= OnViewModelPropertyChanged;
            }

            _gruppenSelectorController.GruppeAdded -= OnGruppeAdded;
            _gruppenSelectorController.GruppeRemoved -= OnGruppeRemoved;

            // The runtime type of the model picks the view model: outgoing channels get protocol,
            // crypto, status, authentication and Oauth lists, incoming channels additionally get
            // the outgoing channel list, group selector and delete modes.
            switch (selectedItemPostfachModel)
            {
                case EmailAusgangskanalModel emailAccountModel:
                {
                    var ausgangspostfachViewModel = new AusgangspostfachViewModel(emailAccountModel, this._outboundEmailProtocolViewModels, _cryptoProviderViewModels, _testConnectionCommand, _availableStatuses, _authentificationModeViewModels, _oauthProviderViewModels, _connectOauthCommand);
                    ausgangspostfachViewModel.RefreshData();
                    ViewModel.CurrentViewModel = ausgangspostfachViewModel;
                    break;
                }

                case EmailEingangskanalModel emailEingangskanalAccountModel:
                {
                    var eingangspostfachViewModel = new EingangspostfachViewModel(emailEingangskanalAccountModel, _inboundEmailProtocolViewModels,
                                                                                  _cryptoProviderViewModels, _testConnectionCommand,
                                                                                  _ausgangspostfachModels, _availableStatuses,
                                                                                  _gruppenSelectorController.ViewModel, _availableLoeschModus, _authentificationModeViewModels, _oauthProviderViewModels, _connectOauthCommand
                                                                                 );
                    // Runs while GruppeAdded and GruppeRemoved are detached, so any such event
                    // raised while the selection is replaced is not written back into the model.
                    UpdateGruppenSelectionFor(emailEingangskanalAccountModel);
                    eingangspostfachViewModel.RefreshData();
                    // Picks the delete mode stored in the model; if no mode matches, the first
                    // available mode is taken, and First throws if the list is empty.
                    eingangspostfachViewModel.SelectedLoeschModus = eingangspostfachViewModel.AvailableLoeschModus.FirstOrDefault(x => x.Modus == emailEingangskanalAccountModel.NachrichtenNachDemAbholenLoeschen) ?? eingangspostfachViewModel.AvailableLoeschModus.First();
                    // Same fallback for the status set on new mails: a stored status key with no
                    // matching entry selects the first available status.
                    eingangspostfachViewModel.StatusToUpdateOnNewMailsTo = eingangspostfachViewModel.AvailableStatuses.FirstOrDefault(x => x.StatusKey() == emailEingangskanalAccountModel.StatusNeueNachricht)
                                                                        ?? eingangspostfachViewModel.AvailableStatuses.First();
                    ViewModel.CurrentViewModel = eingangspostfachViewModel;
                    break;
                }

                default:
                    // Any model that is neither an outgoing nor an incoming channel is rejected
                    // with an ArgumentException.
                    throw new ArgumentException("Unbekannte Postfachart.", nameof(selectedItemPostfachModel));
            }

            _gruppenSelectorController.GruppeAdded += OnGruppeAdded;
            _gruppenSelectorController.GruppeRemoved += OnGruppeRemoved;

            // Attached after CurrentViewModel is set in both cases, so it always targets the view
            // model now shown.
            ViewModel.CurrentViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        /// <summary>
        /// Yields one view model per LoeschModus value, in the enum's declared order.
        /// </summary>
        private static IEnumerable<LoeschModusViewModel> GetLoeschModusViewModels()
        {
            return Enum.GetValues(typeof(LoeschModus)).OfType<LoeschModus>()
                       .Select(modus =>
                               {
                                   return new LoeschModusViewModel(modus);
                               }
                              );
        }

        /// <summary>
        /// The group selector controller is closed before the base close logic runs.
        /// </summary>
        protected override void OnClosing()
        {
            _gruppenSelectorController.Close();
            base.OnClosing();
        }

        /// <summary>
        /// Removes the deselected group key from the model only when an incoming channel is shown;
        /// for an outgoing channel the event is ignored.
        /// </summary>
        private void OnGruppeRemoved(object sender, CheckableGruppeViewModel e)
        {
            if (ViewModel.CurrentViewModel is EingangspostfachViewModel eingangspostfachViewModel)
            {
                if (eingangspostfachViewModel.EmailChannelModel is EmailEingangskanalModel eingangspostfachModel)
                {
                    eingangspostfachModel.RemoveGruppen(e.GruppeKey.Yield());
                }
            }
        }

        /// <summary>
        /// Mirror of OnGruppeRemoved: the selected group key is added to the incoming channel model
        /// right away, not on commit.
        /// </summary>
        private void OnGruppeAdded(object sender, CheckableGruppeViewModel e)
        {
            if (ViewModel.CurrentViewModel is EingangspostfachViewModel eingangspostfachViewModel)
            {
                if (eingangspostfachViewModel.EmailChannelModel is EmailEingangskanalModel eingangspostfachModel)
                {
                    eingangspostfachModel.AddGruppen(e.GruppeKey.Yield());
                }
            }
        }

        /// <summary>
        /// Loads the model's stored group keys into the selector as its new selection.
        /// </summary>
        private void UpdateGruppenSelectionFor(EmailEingangskanalModel model)
        {
            _gruppenSelectorController.ReplaceSelection(model.GruppeKeys);
        }

        /// <summary>
        /// Reacts to every property change of the current view model, not just the test flag: while
        /// IsTestButtonLoadingDecoratorActive is true the started action runs, otherwise the ended
        /// action. Both actions are invoked directly, so they must be injected before the view
        /// model raises any change.
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var postfachViewModel = sender as PostfachViewModel;
            if (postfachViewModel != null)
            {
                if (postfachViewModel.IsTestButtonLoadingDecoratorActive)
                {
                    _onTestPostfachStartedAction.Invoke();
                }
                else
                {
                    _onTestPostfachEndedAction.Invoke();
                }
            }
        }

        /// <summary>
        /// Hands the data source whatever list OnInitializeAsync stored, or null before that.
        /// </summary>
        private IList<StatusViewModel> GetStatusViewModels()
        {
            return _statusViewModels;
        }

        /// <summary>
        /// Loads the group selector's data; ConfigureAwait(false) lets the rest run off the calling
        /// context.
        /// </summary>
        internal async Task InitializeGruppenControllerAsync()
        {
            await _gruppenSelectorController.LoadDatasourceAsync().ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// The timeout setting is read in seconds, so a setting of 30 gives a TimeSpan of 30
        /// seconds for all later mail tests.
        /// </summary>
        protected override async Task OnInitializeAsync()
        {
            _timeout = TimeSpan.FromSeconds(SettingsService.GetTimeoutForMailSendAndReceiveInSeconds());
            
            // The aggregate has to be initialized before GetStatuses is read; the result is copied
            // into a list of view models once per initialization.
            _statusListAggregate.Initialize();
            _statusViewModels = _statusListAggregate.GetStatuses().Select(statusAggregate => new StatusViewModel(statusAggregate)).ToList();

            await base.OnInitializeAsync().ConfigureAwait(continueOnCapturedContext: false);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Forwards the view model's protocol change to PostfachProtocolChanged; with no subscriber
        /// nothing happens.
        /// </summary>
        private void HandlePostfachProtocolChanged(object sender, PostfachViewModel postfachViewModel)
        {
            PostfachProtocolChanged?.Invoke(obj: postfachViewModel);
        }

        /// <summary>
        /// Logs in through Oauth only when the view model has no token yet. If a token key is
        /// already set, the method only toggles the loading flag.
        /// </summary>
        private async Task ConnectWithOauthAsync(PostfachViewModel ausgangspostfachViewModel)
        {
            // Setting the flag raises a property change, which makes OnViewModelPropertyChanged
            // call the injected action; the finally block resets it on every path.
            ausgangspostfachViewModel.IsTestButtonLoadingDecoratorActive = true;

            try
            {
                if (ausgangspostfachViewModel.OauthTokenKey == OAuthTokenKey.None)
                {
                    var mailerOAuthService = new MailerOAuthService();
                    // A null authorization ends the method with no changes to the view model; the
                    // finally block still clears the loading flag.
                    var authorization = mailerOAuthService.GetAuthorization(ausgangspostfachViewModel.SelectedOauthProvider.Provider);

                    if (authorization == null)
                    {
                        return;
                    }

                    // The address is taken from the authorization before the login runs.
                    var emailAdress = mailerOAuthService.GetEmailFromAuthorization(authorization);

                    // After this await the rest may continue off the UI thread because of
                    // ConfigureAwait(false).
                    var token = await mailerOAuthService.LoginAsync(authorization, ausgangspostfachViewModel.SelectedOauthProvider.Provider).ConfigureAwait(continueOnCapturedContext: false);

                    var serverAdress = ausgangspostfachViewModel.SelectedOauthProvider.Provider.GetServerAdress();

                    // Address, token key and server are written only after authorization, login
                    // and server lookup all succeeded, so a failure leaves these fields as they
                    // were.
                    ausgangspostfachViewModel.EmailAddress = emailAdress;
                    ausgangspostfachViewModel.OauthTokenKey = token.Key;
                    ausgangspostfachViewModel.Serveraddress = serverAdress;
                }
            }
            catch (Exception e)
            {
                // On any failure the token registered under the view model's current key is
                // removed through the field service before the error text is shown.
                _mailerOAuthService.RemoveOauthToken(ausgangspostfachViewModel.OauthTokenKey);
                // After LoginAsync's ConfigureAwait(false) this may run off the UI thread, so the
                // message box is marshalled back to it.
                await ExecuteAction.OnUIThreadAsync<DialogResult>(() => _messageWindowService.ShowMessage(e.Message, Resources.Postfachverwaltung_VerbindungTesten_MessageBox_UnbekannterFehler,
                                                  buttons: MessageBoxButton.Ok,
                                                  icon: MessageBoxIcon.Warning))
                       .ConfigureAwait(continueOnCapturedContext: false);
            }
            finally
            {
                ausgangspostfachViewModel.IsTestButtonLoadingDecoratorActive = false;
            }
        }

        /// <summary>
        /// Chooses the test by the selected protocol: a send protocol sends a test mail, any other
        /// protocol checks the inbox.
        /// </summary>
        private async Task TestPostfachAsync(PostfachViewModel postfachViewModel)
        {
            PostfachTestResult mailTesterResult;
            // Turning the flag on calls the injected action through OnViewModelPropertyChanged,
            // and turning it off at the end calls it again.
            postfachViewModel.IsTestButtonLoadingDecoratorActive = true;
            if (postfachViewModel.SelectedProtocolViewModel.Protocol.IsSendProtocol())
            {
                mailTesterResult = await TestSendPostfachAsync(postfachViewModel).ConfigureAwait(continueOnCapturedContext: false);
            }
            else
            {
                mailTesterResult = await TestReceivePostfachAsync(postfachViewModel).ConfigureAwait(continueOnCapturedContext: false);
            }

            // A cancelled test shows no message box; both successful and failed results do.
            if (mailTesterResult.State != PostfachTestResultState.Cancelled)
            {
                // Success gets an information icon, every other shown state a warning icon.
                var icon = mailTesterResult.State == PostfachTestResultState.Successful
                               ? MessageBoxIcon.InformationToolTip
                               : MessageBoxIcon.Warning;
                await ExecuteAction.OnUIThreadAsync<DialogResult>(() => _messageWindowService.ShowMessage(
                                GetMessageBoxText(mailTesterResult),
                                Resources.Postfachverwaltung_VerbindungTesten_MessageBox_Titel,
                                buttons: MessageBoxButton.Ok,
                                icon: icon))
                       .ConfigureAwait(continueOnCapturedContext: false);
            }

            // Reached after the message box call completes, so the loading flag stays on while the
            // result is shown.
            postfachViewModel.IsTestButtonLoadingDecoratorActive = false;
        }

        /// <summary>
        /// Builds connection options for the selected authentication mode and tests the incoming
        /// mailbox. A mode other than email and password or Oauth throws NotSupportedException.
        /// </summary>
        private Task<PostfachTestResult> TestReceivePostfachAsync(PostfachViewModel postfachViewModel)
        {
            // Filled by the switch below; its branches cover only two authentication modes.
            PostfachOptions options;

            switch (postfachViewModel.SelectedAuthentificationModeViewModel.AuthentificationMode)
            {
                case AuthentificationMode.EmailAndPassword:
                    options = new PostfachOptionsFactory().CreateTicketPostfachOptions(postfachViewModel.Username,
                                                                                       postfachViewModel.Password,
                                                                                       postfachViewModel.EmailAddress,
                                                                                       postfachViewModel.Serveraddress,
                                                                                       postfachViewModel.Serverport,
                                                                                       postfachViewModel.EmailChannelModel
                                                                                                        .Cryptography,
                                                                                       _timeout);
                    break;

                case AuthentificationMode.Oauth:
                    // The token key is wrapped into a new OAuthTokenKey from its Value, and no
                    // timeout is passed here, unlike the email and password case.
                    options = new PostfachOptionsFactory().CreateOauthPostfachOptions(postfachViewModel.EmailAddress,
                                                                                      postfachViewModel.Serveraddress,
                                                                                      new OAuthTokenKey(postfachViewModel
                                                                                                            .OauthTokenKey
                                                                                                            .Value));
                    break;

                default:
                    throw new NotSupportedException();
            }

            // The test task is returned without awaiting, so its result or exception passes
            // straight to TestPostfachAsync.
            var emailPostfachTester = new EmailPostfachTester(options);
            return emailPostfachTester.TestEingangsPostfachAsync(postfachViewModel.SelectedProtocolViewModel.Protocol,
                                                                 postfachViewModel.Name);
        }

        /// <summary>
        /// Asks the user for a test recipient in a modal dialog and sends a test mail through the
        /// configured outgoing mailbox. Every exception from the dialog, the options or the sending
        /// becomes a NotSuccessful result instead of leaving the method.
        /// </summary>
        private async Task<PostfachTestResult> TestSendPostfachAsync(PostfachViewModel postfachViewModel)
        {
            try
            {
                // The dialog controller is disposed after the whole test, including the send,
                // since the mail is sent inside this block.
                using (var controller = new SelectEmailAdress.SelectEmailAdressDialogController(new SelectEmailAdress.SelectEmailAdressController()))
                {
                    var dlgResult = _dialogWindowService.ShowDialog(controller);

                    // Only the commit command continues; closing the dialog any other way returns
                    // Cancelled, which TestPostfachAsync shows no message for.
                    if (dlgResult.Command is SelectEmailAdress.CommitSelectEmailAdressDialogCommand)
                    {
                        string testRecepient = controller.GetUserSelectedMailAdress();
                        // An empty or null recipient skips sending and still returns Successful,
                        // so the success message appears.
                        if (string.IsNullOrEmpty(testRecepient))
                        {
                            return PostfachTestResult.Successful();
                        }

                        PostfachOptions postfachOptions;
                        // Only Oauth uses token options. Every other mode falls
                        // back to user name and password.
                        if (postfachViewModel.SelectedAuthentificationModeViewModel.AuthentificationMode == AuthentificationMode.Oauth)
                        {
                            // Unlike the receive test, the token key is passed as it is and the
                            // timeout is included.
                            postfachOptions = new PostfachOptionsFactory().CreateOauthPostfachOptions(postfachViewModel.EmailAddress,
                                                                                                      postfachViewModel.Serveraddress,
                                                                                                      postfachViewModel.OauthTokenKey,
                                                                                                      _timeout);
                        }
                        else
                        {
                            postfachOptions = new PostfachOptionsFactory().CreateTicketPostfachOptions(postfachViewModel.Username,
                                                                                                       postfachViewModel.Password,
                                                                                                       postfachViewModel.EmailAddress,
                                                                                                       postfachViewModel.Serveraddress,
                                                                                                       postfachViewModel.Serverport,
                                                                                                       postfachViewModel.EmailChannelModel
                                                                                                                        .Cryptography,
                                                                                                       _timeout);
                        }
                        
                        // The recipient comes from the dialog and the sender address from the
                        // built options; the mailbox name is passed on as well.
                        var testAusgangspostfach = new EmailOutputChannel(postfachOptions, testRecepient, postfachOptions.EmailAdresse, postfachViewModel.Name);
                        // The send waits up to the timeout carried in the options, which is
                        // _timeout in both branches.
                        await _sendEmailService.SendMessageAsync(testAusgangspostfach,
                                                                 Resources.Postfachverwaltung_AusgangspostfachTesten_Testnachricht_Betreff,
                                                                 Resources.Postfachverwaltung_AusgangspostfachTesten_Testnachricht_Inhalt,
                                                                 postfachOptions.Timeout
                                                                ).ConfigureAwait(continueOnCapturedContext: false);
                    }
                    else
                    {
                        return PostfachTestResult.Cancelled();
                    }
                }
            }
            catch (Exception e)
            {
                // The exception's message becomes the result message, which GetMessageBoxText
                // shows unless it is empty.
                return PostfachTestResult.NotSuccessful(e, e.Message);
            }

            // Reached only after a committed dialog with a recipient and a send that did not
            // throw.
            return PostfachTestResult.Successful();
        }

        /// <summary>
        /// Maps a result to its message box text: success text, the result's own message, or a
        /// generic error text.
        /// </summary>
        private static string GetMessageBoxText(PostfachTestResult postfachTestResult)
        {
            if (postfachTestResult.State == PostfachTestResultState.Successful)
            {
                return Resources.Postfachverwaltung_VerbindungTesten_MessageBox_Erfolg;
            }

            // A failed result with a null or empty message falls back to the unknown error text
            // instead of an empty box.
            if (string.IsNullOrEmpty(postfachTestResult.Message))
            {
                return Resources.Postfachverwaltung_VerbindungTesten_MessageBox_UnbekannterFehler;
            }

            return postfachTestResult.Message;
        }

        /// <summary>
        /// Lists every Protocol value that counts as a send protocol, leaving out Protocol.None.
        /// </summary>
        private static IEnumerable<ProtocolViewModel> GetOutboundEmailProtocolViewModels()
        {
            return Enum.GetValues(typeof(Protocol)).OfType<Protocol>()
                       .Where(protocol => protocol.IsSendProtocol() && protocol != Protocol.None)
                       .Select(protocol => new ProtocolViewModel(protocol));
        }

        /// <summary>
        /// Same filter for receive protocols; None is excluded here as well.
        /// </summary>
        private static IEnumerable<ProtocolViewModel> GetInboundEmailProtocolViewModels()
        {
            return Enum.GetValues(typeof(Protocol)).OfType<Protocol>()
                       .Where(protocol => protocol.IsReceiveProtocol() && protocol != Protocol.None)
                       .Select(protocol => new ProtocolViewModel(protocol));
        }

        /// <summary>
        /// Every encryption type is offered, with no filter.
        /// </summary>
        private static IEnumerable<CryptographyProviderViewModel> GetCryptoProviderViewModels()
        {
            return Enum.GetValues(typeof(VerschluesselungsTyp)).OfType<VerschluesselungsTyp>()
                       .Select(verschluesselungsTyp => new CryptographyProviderViewModel(verschluesselungsTyp));
        }

        /// <summary>
        /// Every authentication mode is listed, including any mode that TestReceivePostfachAsync
        /// does not support.
        /// </summary>
        private static IEnumerable<AuthentificationModeViewModel> GetAuthentificationModeViewModels()
        {
            return Enum.GetValues(typeof(AuthentificationMode)).OfType<AuthentificationMode>()
                       .Select(authentificationMode => new AuthentificationModeViewModel(authentificationMode));
        }

        /// <summary>
        /// One entry per Oauth provider value, in enum order.
        /// </summary>
        private static IEnumerable<OauthProviderViewModel> GetOauthProviderViewModels()
        {
            return Enum.GetValues(typeof(MailerOauthProvider)).OfType<MailerOauthProvider>()
                       .Select(provider => new OauthProviderViewModel(provider));
        }

        /// <summary>
        /// Forwards the view model's name change to PostfachNameChanged; with no subscriber nothing
        /// happens.
        /// </summary>
        private void HandlePostfachNameChanged(object sender, PostfachViewModel postfachViewModel)
        {
            PostfachNameChanged?.Invoke(obj: postfachViewModel);
        }
        
        /// <summary>
        /// Returns false when no mailbox has been set yet, otherwise the current view model's
        /// loading flag.
        /// </summary>
        internal bool IsTestPostfachRunning()
        {
            return ViewModel.CurrentViewModel?.IsTestButtonLoadingDecoratorActive ?? false;
        }

        internal void InjectCommitCommandRefreshRequestAction(Action onPostfachTestEnded)
        {
            // The same action is stored for both test start and test end, so the host is called on
            // each property change of the current view model.
            _onTestPostfachEndedAction = _onTestPostfachStartedAction = onPostfachTestEnded;
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised for every name change of the shown mailbox, with its view model as argument.
        /// </summary>
        internal event Action<PostfachViewModel> PostfachNameChanged;

        /// <summary>
        /// Raised for every protocol change of the shown mailbox, with its view model as argument.
        /// </summary>
        internal event Action<PostfachViewModel> PostfachProtocolChanged;

        #endregion
    }
}
