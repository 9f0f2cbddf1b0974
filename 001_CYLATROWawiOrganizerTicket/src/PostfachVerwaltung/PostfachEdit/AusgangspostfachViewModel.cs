/*
 * Edits an outgoing mail channel. The model goes to the shared PostfachViewModel base along with
 * the selectable protocols, statuses, authentication choices and commands. Each property here
 * writes straight through to the model and raises its change notification. The reply-status
 * checkbox is derived once from the stored status key, and from then on it drives that key.
 */
using DevExpress.Mvvm;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.StatusVerwaltung;
using System.Linq;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit;

public sealed class AusgangspostfachViewModel : PostfachViewModel
{
    private readonly EmailAusgangskanalModel _emailAusgangskanalModel;
    /// <summary>
    /// The checkbox state lives only here; the model stores just the status key, or null when no
    /// status is set.
    /// </summary>
    private bool _useStatusToUpdateOnAnswersTo;

    public AusgangspostfachViewModel(EmailAusgangskanalModel emailAusgangskanalModel,
        ObservableDataSource<ProtocolViewModel> availableProtocols,
        ObservableDataSource<CryptographyProviderViewModel> availableCryptographyProviders,
        AsyncCommand<PostfachViewModel> testConnectionCommand,
        ObservableDataSource<StatusViewModel> availableStatuses,
        ObservableDataSource<AuthentificationModeViewModel> availableAuthentificationModes,
        ObservableDataSource<OauthProviderViewModel> availableOauthProviders,
        AsyncCommand<PostfachViewModel> connectOauthCommand)
        : base(emailAusgangskanalModel, availableProtocols, availableCryptographyProviders, testConnectionCommand, availableStatuses, availableAuthentificationModes, availableOauthProviders, connectOauthCommand)
    {
        _emailAusgangskanalModel = emailAusgangskanalModel;

        // The box starts checked only for a stored key whose IsNew() is false. A null key yields
        // null, and null == false is false, so the box starts unchecked.
        _useStatusToUpdateOnAnswersTo = emailAusgangskanalModel.AutomatischerStatusNachDemAntworten?.IsNew() == false;
    }

    public bool Standard
    {
        get => _emailAusgangskanalModel.Standard;
        set
        {
            _emailAusgangskanalModel.Standard = value;
            RaisePropertyChanged(nameof(Standard));
        }
    }

    public StatusViewModel StatusToUpdateOnAnswersTo
    {
        // Resolves the stored key against the available statuses. Returns null when none matches,
        // and SingleOrDefault throws if two statuses share the key.
        get => AvailableStatuses.SingleOrDefault(x => x.StatusKey() == _emailAusgangskanalModel.AutomatischerStatusNachDemAntworten);
        set
        {
            _emailAusgangskanalModel.AutomatischerStatusNachDemAntworten = value?.StatusKey();
            RaisePropertyChanged(nameof(StatusToUpdateOnAnswersTo));
        }
    }

    public bool UseStatusToUpdateOnAnswersTo
    {
        get => _useStatusToUpdateOnAnswersTo;
        set
        {
            SetField(ref _useStatusToUpdateOnAnswersTo, value);
            // Checking selects the first available status, and First throws on an empty list;
            // unchecking clears the key. The flag is set first, so both notifications fire.
            StatusToUpdateOnAnswersTo = value
                ? AvailableStatuses.First()
                : null;
        }
    }
}
