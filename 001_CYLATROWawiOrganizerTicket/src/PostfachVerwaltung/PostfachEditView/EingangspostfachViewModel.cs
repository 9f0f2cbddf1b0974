/*
 * Edits the settings of an incoming email channel. Each property reads from and writes to the
 * EmailEingangskanalModel passed to the constructor, and selection properties map stored keys or
 * enum values to entries of the injected data sources. The class listens to its own
 * PropertyChanged, so a protocol change made through the base setter re-raises whether deletion
 * after fetching is available and the filter on delete modes. Whether a status is applied to
 * incoming replies is tracked in a separate flag, seeded from the model and kept in step with the
 * reply status when toggled. RefreshData reloads the sources specific to this channel before the
 * base reloads statuses.
 */
using CYLATRO.Wawi.Organizer.Ticket.StatusVerwaltung;
using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Mvvm;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenSelector;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEditView
{
    internal sealed class EingangspostfachViewModel : PostfachViewModel
    {
        #region Fields

        /// <summary>
        /// Same argument that is handed to the base as EmailChannelModel, kept here with its
        /// concrete type so the incoming-only settings are reachable without a cast.
        /// </summary>
        private readonly EmailEingangskanalModel _emailEingangskanalModel;
        /// <summary>
        /// Never written to the model; only its effect, the reply status key set through
        /// StatusToUpdateOnIncomingMailsTo, ends up there.
        /// </summary>
        private          bool                    _useStatusUpdateOnIncomingMails;

        #endregion

        #region Constructor

        public EingangspostfachViewModel(EmailEingangskanalModel emailEingangskanalModel,
                                         ObservableDataSource<ProtocolViewModel> availableProtocols,
                                         ObservableDataSource<CryptographyProviderViewModel>
                                             availableCryptographyProviders,
                                         AsyncCommand<PostfachViewModel> testConnectionCommand,
                                         ObservableDataSource<EmailAusgangskanalModel> availableResponseChannels,
                                         ObservableDataSource<StatusViewModel> availableStatuses,
                                         GruppenSelectorViewModel gruppenSelectorViewModel,
                                         ObservableDataSource<LoeschModusViewModel> availableLoeschModus,
                                         ObservableDataSource<AuthentificationModeViewModel> availableAuthentificationModes,
                                         ObservableDataSource<OauthProviderViewModel> availableOauthProviders,
                                         AsyncCommand<PostfachViewModel> connectOauthCommand) : base(emailEingangskanalModel,
                                                       availableProtocols,
                                                       availableCryptographyProviders,
                                                       testConnectionCommand,
                                                       availableStatuses,
                                                       availableAuthentificationModes,
                                                       availableOauthProviders,
                                                       connectOauthCommand)
        {
            AvailableResponseChannels = availableResponseChannels;

            _emailEingangskanalModel = emailEingangskanalModel;
            GruppenSelectorControlViewModel = gruppenSelectorViewModel;
            AvailableLoeschModus = availableLoeschModus;

            // True only when a reply status key is present and IsInvalid returns false; a null key
            // turns the comparison into null == false, which is false.
            _useStatusUpdateOnIncomingMails =
                emailEingangskanalModel.StatusNeueAntwort?.IsInvalid() == false;

            // Subscribing to its own event is how this class reacts when the base setter raises
            // SelectedProtocolViewModel, since the base does not raise the incoming-only
            // properties.
            PropertyChanged += OnPropertyChanged;
        }
        
        #endregion

        #region Methods

        public override void RefreshData()
        {
            // Sources specific to this channel are reloaded first; the base call then refreshes
            // the shared status list.
            AvailableResponseChannels.RefreshData();
            AvailableLoeschModus.RefreshData();

            base.RefreshData();
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Both raised properties derive from the protocol, so a bound view would otherwise
            // keep showing the values for the previous protocol.
            if (e.PropertyName.Equals(nameof(SelectedProtocolViewModel)))
            {
                RaisePropertiesChanged(nameof(IsRemoveMailsAfterFetchingAvailable));
                RaisePropertiesChanged(nameof(LoeschModusFilterCriteria));
            }
        }

        #endregion

        #region Properties

        public GruppenSelectorViewModel GruppenSelectorControlViewModel { get; }

        public int MaxAgeOfMailInDays
        {
            get => _emailEingangskanalModel.MaxAgeOfMailInDays;
            set
            {
                _emailEingangskanalModel.MaxAgeOfMailInDays = value;

                RaisePropertyChanged(nameof(MaxAgeOfMailInDays));
            }
        }

        public int IntervalInMinutes
        {
            get => _emailEingangskanalModel.IntervalInMinutes;
            set
            {
                _emailEingangskanalModel.IntervalInMinutes = value;

                RaisePropertyChanged(nameof(IntervalInMinutes));
            }
        }

        public ObservableDataSource<EmailAusgangskanalModel> AvailableResponseChannels { get; }

        public EmailAusgangskanalModel SelectedResponseChannel
        {
            // Matches by Key rather than by reference, so a channel object loaded with the model
            // still selects the matching list entry; yields null when no entry has that key.
            get => AvailableResponseChannels.FirstOrDefault(responseChannel =>
                                                                _emailEingangskanalModel.EmailAusgangskanal?.Key ==
                                                                responseChannel.Key);
            set
            {
                _emailEingangskanalModel.EmailAusgangskanal = value;

                RaisePropertyChanged(nameof(SelectedResponseChannel));
            }
        }

        public StatusViewModel StatusToUpdateOnNewMailsTo
        {
            get => AvailableStatuses.FirstOrDefault(statusViewModel =>
                                                        statusViewModel.GetKey() ==
                                                        _emailEingangskanalModel.StatusNeueNachricht);
            set
            {
                // Clearing the selection stores a null key.
                _emailEingangskanalModel.StatusNeueNachricht = value?.GetKey();

                RaisePropertyChanged(nameof(StatusToUpdateOnNewMailsTo));
            }
        }

        public bool UseStatusUpdateOnIncomingMails
        {
            get => _useStatusUpdateOnIncomingMails;
            set
            {
                SetField(ref _useStatusUpdateOnIncomingMails,
                         value,
                         nameof(UseStatusUpdateOnIncomingMails),
                         false);

                // Enabling preselects the first available status, so AvailableStatuses must hold
                // at least one entry because First throws on an empty list; disabling stores a
                // null reply status.
                StatusToUpdateOnIncomingMailsTo = value ? AvailableStatuses.First() : null;
            }
        }

        public StatusViewModel StatusToUpdateOnIncomingMailsTo
        {
            get => AvailableStatuses.FirstOrDefault(statusViewModel =>
                                                        statusViewModel.GetKey() ==
                                                        _emailEingangskanalModel.StatusNeueAntwort);
            set
            {
                _emailEingangskanalModel.StatusNeueAntwort = value?.GetKey();

                RaisePropertyChanged(nameof(StatusToUpdateOnIncomingMailsTo));
            }
        }

        public LoeschModusViewModel SelectedLoeschModus
        {
            // Single needs exactly one mode equal to the stored value; no match or several matches
            // throw InvalidOperationException.
            get => AvailableLoeschModus.Single(modusViewModel =>
                                                   modusViewModel.Modus ==
                                                   _emailEingangskanalModel.NachrichtenNachDemAbholenLoeschen);
            set
            {
                // A null selection leaves the stored delete mode unchanged.
                if (value is null)
                    return;

                _emailEingangskanalModel.NachrichtenNachDemAbholenLoeschen = value.Modus;

                RaisePropertyChanged(nameof(SelectedLoeschModus));
            }
        }

        public ObservableDataSource<LoeschModusViewModel> AvailableLoeschModus { get; }

        public bool LoadSeenMailsAswell
        {
            get => _emailEingangskanalModel.GeleseneNachrichtenAbholen;
            set
            {
                _emailEingangskanalModel.GeleseneNachrichtenAbholen = value;
                RaisePropertyChanged(nameof(LoadSeenMailsAswell));
            }
        }

        /// <summary>
        /// Reads the protocol from the model and is re-raised from OnPropertyChanged whenever the
        /// selected protocol changes.
        /// </summary>
        public bool IsRemoveMailsAfterFetchingAvailable =>
            _emailEingangskanalModel.Protocol == CYLATRO.Mailing.Protocol.Pop3;

        public CriteriaOperator LoeschModusFilterCriteria
        {
            get
            {
                // Any protocol other than POP3 gets the always-true expression "1 = 1", which
                // passes every delete mode; for POP3 the criterion hides the mode whose Modus
                // equals 2.
                if (
                    SelectedProtocolViewModel.Protocol !=
                    CYLATRO.Mailing.Protocol.Pop3)
                {
                    return CriteriaOperator.Parse("1 = 1");
                }

                return CriteriaOperator.Parse($"[{nameof(LoeschModusViewModel.Modus)}] != 2");
            }
        }

        #endregion
    }
}
