/*
 * Edits an incoming mail channel on top of the shared PostfachViewModel base. It adds the reply
 * account, polling interval, mail age limit, status changes for new mails and replies, the group
 * selector and the delete-after-fetch mode. Most properties write straight through to the model
 * and raise their own notification. The view model listens to its own PropertyChanged: when the
 * selected protocol changes, it re-announces the POP3-dependent availability flag and the
 * delete-mode filter so the view re-reads both. RefreshData reloads the response channels and
 * delete modes before the base sources.
 */
using DevExpress.Data.Filtering;
using DevExpress.Mvvm;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenSelector;
using CYLATRO.Wawi.Organizer.Ticket.StatusVerwaltung;
using System.ComponentModel;
using System.Linq;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit;

internal sealed class EingangspostfachViewModel : PostfachViewModel
{
    private readonly EmailEingangskanalModel _emailEingangskanalModel;
    /// <summary>
    /// Reply-status checkbox state, held only here; the model keeps just StatusNeueAntwort.
    /// </summary>
    private bool _useStatusUpdateOnIncomingMails;

    public EingangspostfachViewModel(EmailEingangskanalModel emailEingangskanalModel, ObservableDataSource<ProtocolViewModel> availableProtocols, ObservableDataSource<CryptographyProviderViewModel> availableCryptographyProviders, AsyncCommand<PostfachViewModel> testConnectionCommand, ObservableDataSource<EmailAusgangskanalModel> availableResponseChannels, ObservableDataSource<StatusViewModel> availableStatuses, GruppenSelectorViewModel gruppenSelectorViewModel, ObservableDataSource<LoeschModusViewModel> availableLoeschModus, ObservableDataSource<AuthentificationModeViewModel> availableAuthentificationModes, ObservableDataSource<OauthProviderViewModel> availableOauthProviders, AsyncCommand<PostfachViewModel> connectOauthCommand)
        : base(emailEingangskanalModel, availableProtocols, availableCryptographyProviders, testConnectionCommand, availableStatuses, availableAuthentificationModes, availableOauthProviders, connectOauthCommand)
    {
        AvailableResponseChannels = availableResponseChannels;
        _emailEingangskanalModel = emailEingangskanalModel;
        GruppenSelectorControlViewModel = gruppenSelectorViewModel;
        AvailableLoeschModus = availableLoeschModus;

        // Starts checked only when StatusNeueAntwort is set and IsNew() returns false; a null key
        // gives null, which is not equal to false.
        _useStatusUpdateOnIncomingMails = emailEingangskanalModel.StatusNeueAntwort?.IsNew() == false;

        // Self-subscription that keeps the protocol-dependent computed properties in step with the
        // selected protocol.
        PropertyChanged += OnPropertyChanged;
    }

    public GruppenSelectorViewModel GruppenSelectorControlViewModel { get; }
    public ObservableDataSource<EmailAusgangskanalModel> AvailableResponseChannels { get; }
    public ObservableDataSource<LoeschModusViewModel> AvailableLoeschModus { get; }

    /// <summary>
    /// No range check here; the value is stored as entered.
    /// </summary>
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

    public EmailAusgangskanalModel SelectedResponseChannel
    {
        // Matched by instance or stored key, so the model's reply account resolves even if it is
        // a different instance from the list entries, and an unsaved one only as itself.
        get => AvailableResponseChannels.FirstOrDefault(responseChannel =>
            _emailEingangskanalModel.HasMatchingAusgangskanal(responseChannel));
        set
        {
            _emailEingangskanalModel.EmailAusgangskanal = value;
            RaisePropertyChanged(nameof(SelectedResponseChannel));
        }
    }

    public StatusViewModel StatusToUpdateOnNewMailsTo
    {
        // Unlike the reply status, this is not tied to a checkbox, and setting null clears it
        // directly. FirstOrDefault takes the first status with a matching key and returns null
        // when none matches.
        get => AvailableStatuses.FirstOrDefault(statusViewModel => statusViewModel.StatusKey() == _emailEingangskanalModel.StatusNeueNachricht);
        set
        {
            _emailEingangskanalModel.StatusNeueNachricht = value?.StatusKey();
            RaisePropertyChanged(nameof(StatusToUpdateOnNewMailsTo));
        }
    }

    public bool UseStatusUpdateOnIncomingMails
    {
        get => _useStatusUpdateOnIncomingMails;
        set
        {
            SetField(ref _useStatusUpdateOnIncomingMails, value);
            // Checking picks the first available status, and First throws if there is none;
            // unchecking writes null to StatusNeueAntwort, the key the flag was initialised from.
            StatusToUpdateOnIncomingMailsTo = value ? AvailableStatuses.First() : null;
        }
    }

    public StatusViewModel StatusToUpdateOnIncomingMailsTo
    {
        get => AvailableStatuses.FirstOrDefault(statusViewModel =>
            statusViewModel.StatusKey() == _emailEingangskanalModel.StatusNeueAntwort);
        set
        {
            _emailEingangskanalModel.StatusNeueAntwort = value?.StatusKey();
            RaisePropertyChanged(nameof(StatusToUpdateOnIncomingMailsTo));
        }
    }

    public LoeschModusViewModel SelectedLoeschModus
    {
        // Single requires exactly one list entry for the stored mode and throws otherwise, so
        // AvailableLoeschModus must cover every mode the model can hold.
        get => AvailableLoeschModus.Single(modusViewModel => modusViewModel.Modus == _emailEingangskanalModel.NachrichtenNachDemAbholenLoeschen);
        set
        {
            // Null is ignored, so a cleared selection leaves the stored mode unchanged.
            if (value is not null)
            {
                _emailEingangskanalModel.NachrichtenNachDemAbholenLoeschen = value.Modus;
                RaisePropertyChanged(nameof(SelectedLoeschModus));
            }
        }
    }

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
    /// Reads the model's Protocol; only POP3 offers removing mails after fetching.
    /// </summary>
    public bool IsRemoveMailsAfterFetchingAvailable => _emailEingangskanalModel.Protocol == Mailing.Protocol.Pop3;

    public CriteriaOperator LoeschModusFilterCriteria
    {
        get
        {
            // The enum is cast to int because the criteria string compares the Modus column with a
            // number.
            const int hide = (int)LoeschModus.InPapierkorbVerschieben;

            // For IMAP or any other non-POP3 protocol, the criteria 1 = 1 lets every mode through;
            // for POP3, the move-to-trash mode is hidden.
            return SelectedProtocolViewModel.Protocol != Mailing.Protocol.Pop3
                ? CriteriaOperator.Parse($"1 = 1")
                : CriteriaOperator.Parse($"[{nameof(LoeschModusViewModel.Modus)}] != {hide}");
        }
    }

    /// <summary>
    /// Own sources are refreshed before the base ones.
    /// </summary>
    public override void RefreshData()
    {
        AvailableResponseChannels.RefreshData();
        AvailableLoeschModus.RefreshData();

        base.RefreshData();
    }

    private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName.Equals(nameof(SelectedProtocolViewModel)))
        {
            // Both properties are computed and have no setter, so they are announced here whenever
            // the protocol selection changes.
            RaisePropertiesChanged(nameof(IsRemoveMailsAfterFetchingAvailable));
            RaisePropertiesChanged(nameof(LoeschModusFilterCriteria));
        }
    }
}
