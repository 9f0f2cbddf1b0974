/*
 * Edits one e-mail mailbox by wrapping either an incoming-channel model or an outgoing-channel
 * model and forwarding most editable properties to whichever one is set. Each public constructor
 * assigns one role and chains to the private constructor, which stores the shared lookup sources
 * and commands and registers the validation rules common to both roles. The selection properties
 * translate between values stored on the model and matching items of the supplied data sources.
 * Label tokens are diffed against the previous list so the incoming model only receives the added
 * and removed label keys. Validation errors build up in a newline-joined tooltip until they are
 * reset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using DevExpress.Data.Filtering;
using CYLATRO.Data.Contracts.Annotations;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.NavBarGroup;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload;
using CYLATRO.Wawi.Organizer.Ticket.Shared.LabelSelector;
using CYLATRO.Wawi.Organizer.Ticket.StatusVerwaltung;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung
{
    public class TicketPostfachViewModel : WawiViewModelBase
    {
        /// <summary>
        /// Each public constructor assigns exactly one of these two models, and GetRelevantModel
        /// prefers the incoming one.
        /// </summary>
        internal readonly EmailEingangskanalModel EingangskanalModel;
        internal readonly EmailAusgangskanalModel AusgangskanalModel;
        readonly LabelSelectorController _labelSelectorController;

        bool _hasValidationErrors;
        string _validationErrorsTooltip;
        string _protocolDisplayString;
        /// <summary>
        /// Starts as an empty list rather than null, so the first assignment to
        /// TicketLabelDisplayTokens is diffed against an empty list.
        /// </summary>
        List<object> _ticketLabelDisplayTokens = new List<object>();

        TicketPostfachViewModel(
            LabelSelectorController labelSelectorController,
            LabelTokensChangedCommand labelTokensChangedCommand,
            ObservableDataSource<TicketPostfachViewModel> availableResponseChannels,
            ObservableDataSource<ProtocolViewModel> availableProtocols,
            ObservableDataSource<CryptographyProviderViewModel> availableCryptographyProviders,
            TestConnectionCommand testConnectionCommand,
            ObservableDataSource<StatusViewModel> availableStatuses
        ) {
            _labelSelectorController = labelSelectorController;
            TestConnectionCommand = testConnectionCommand;
            AvailableStatuses = availableStatuses;
            LabelSelectorControlViewModel = labelSelectorController.ViewModel;
            LabelTokensChangedCommand = labelTokensChangedCommand;
            AvailableResponseChannels = availableResponseChannels;
            AvailableProtocols = availableProtocols;
            AvailableCryptographyProviders = availableCryptographyProviders;

            // These rules apply to both roles; the incoming constructor adds a status rule on top
            // of them.
            Validator.ValidationRules.Add(new NameValidationRule());
            Validator.ValidationRules.Add(new UsernameValidationRule());
            Validator.ValidationRules.Add(new PasswordValidationRule());
            Validator.ValidationRules.Add(new AddressValidationRule());
            Validator.ValidationRules.Add(new PortValidationRule());
            Validator.ValidationRules.Add(new CryptographyValidationRule());
            Validator.ValidationRules.Add(new ProtocolValidationRule());
        }

        public TicketPostfachViewModel(
            EmailAusgangskanalModel ausgangskanalModel,
            LabelSelectorController labelSelectorController,
            LabelTokensChangedCommand labelTokensChangedCommand,
            ObservableDataSource<TicketPostfachViewModel> postfaecherDatasource,
            ObservableDataSource<ProtocolViewModel> allProtocols,
            ObservableDataSource<CryptographyProviderViewModel> cryptographyProviders,
            TestConnectionCommand testConnectionCommand
        ) : this(labelSelectorController, labelTokensChangedCommand, postfaecherDatasource, allProtocols,
            cryptographyProviders, testConnectionCommand, new ObservableDataSource<StatusViewModel>()
        ) {
            // An outgoing mailbox has no status, so the chained call passes a fresh empty status
            // source and AvailableStatuses is never null.
            AusgangskanalModel = ausgangskanalModel;
        }

        public TicketPostfachViewModel(
            EmailEingangskanalModel eingangskanalModel,
            LabelSelectorController labelSelectorController,
            LabelTokensChangedCommand labelTokensChangedCommand,
            ObservableDataSource<TicketPostfachViewModel> postfaecherDatasource,
            ObservableDataSource<ProtocolViewModel> allProtocols,
            ObservableDataSource<CryptographyProviderViewModel> cryptographyProviders,
            TestConnectionCommand testConnectionCommand,
            ObservableDataSource<StatusViewModel> availableStatuses
        ) : this(labelSelectorController, labelTokensChangedCommand, postfaecherDatasource, allProtocols,
            cryptographyProviders, testConnectionCommand, availableStatuses
        ) {
            EingangskanalModel = eingangskanalModel;

            // Only the incoming model stores a status, so only incoming mailboxes validate it.
            Validator.ValidationRules.Add(new StatusValidationRule());
        }

        /// <summary>
        /// Builds a new token list from the current one and assigns it through the
        /// TicketLabelDisplayTokens setter, which forwards the change to the model. For example,
        /// with tokens [A, B], unchecking B gives [A], and the setter then removes B's key from the
        /// model.
        /// </summary>
        public void UpdateAssignedTicketLabelsDisplayValues(
            HierarchicalLabelViewModel ticketLabel,
            bool newCheckedValue
        )
        {
            // Treats every current token as a HierarchicalLabelViewModel; a null token list
            // becomes an empty one.
            var oldTicketLabelDisplayTokens = (TicketLabelDisplayTokens as IEnumerable<object>)?.Cast<HierarchicalLabelViewModel>().ToList()
                              ?? new List<HierarchicalLabelViewModel>();

            if (newCheckedValue) {
                // Compares labels by Key, so checking a label whose key is already shown adds no
                // duplicate.
                if (oldTicketLabelDisplayTokens.All(labelViewModel => labelViewModel.Key != ticketLabel.Key)) {
                    oldTicketLabelDisplayTokens.Add(ticketLabel);
                }
            } else {
                // Matches are copied with ToList before any removal, so the list is not changed
                // while it is being enumerated, and every token with that key is removed.
                foreach (var label in oldTicketLabelDisplayTokens
                    .Where(labelViewModel => labelViewModel.Key == ticketLabel.Key)
                    .ToList()) {
                    oldTicketLabelDisplayTokens.Remove(label);
                }
            }

            // A new list instance is assigned so the setter can diff it against the previous one.
            TicketLabelDisplayTokens = oldTicketLabelDisplayTokens.Cast<object>().ToList();
        }

        /// <summary>
        /// Appends to the existing tooltip instead of replacing it. For example, a tooltip "A" plus
        /// errors ["B", "C"] becomes "A", "B" and "C" on separate lines; a null tooltip starts from
        /// an empty array.
        /// </summary>
        internal void SetValidationError(List<string> errors)
        {
            HasValidationErrors = true;

            var existingErrors = (ValidationErrorsTooltip?.Split(new[] { Environment.NewLine }, StringSplitOptions.None) ?? new string[0])
                .ToList();

            existingErrors.AddRange(errors);

            ValidationErrorsTooltip = string.Join(Environment.NewLine, existingErrors);
        }

        /// <summary>
        /// Clears both values, so the next SetValidationError call starts a new tooltip.
        /// </summary>
        internal void ResetValidationResult()
        {
            HasValidationErrors = false;
            ValidationErrorsTooltip = null;
        }

        /// <summary>
        /// Returns the incoming model if one is set, otherwise the outgoing model; most properties
        /// read and write through this method.
        /// </summary>
        EmailChannelModelBase GetRelevantModel()
            => EingangskanalModel as EmailChannelModelBase ?? AusgangskanalModel;

        internal LabelSelectorController GetLabelSelectorController() => _labelSelectorController;

        public TestConnectionCommand TestConnectionCommand { get; }

        public List<object> TicketLabelDisplayTokens
        {
            get => _ticketLabelDisplayTokens;
            set
            {
                // If the old list is null, every new token counts as added; if the new value is
                // null, nothing is added.
                var labelsToAdd = _ticketLabelDisplayTokens == null ? value :
                    value?.Except(_ticketLabelDisplayTokens).ToList() ?? new List<object>();

                // If the new value is null, every old token counts as removed. For example, old
                // [A, B] and new [B, C] give add [C] and remove [A].
                var labelsToRemove = _ticketLabelDisplayTokens == null ? new List<object>() :
                    value == null ? _ticketLabelDisplayTokens :
                        _ticketLabelDisplayTokens.Except(value).ToList();

                // If the contents are unchanged, the method returns before any change notification
                // or dirty mark, even when the list instance is different.
                if (labelsToAdd.IsEmpty() && labelsToRemove.IsEmpty()) {
                    return;
                }

                // The field is stored before the model is updated, so the model calls below use
                // the diff computed from the previous list.
                SetField(ref _ticketLabelDisplayTokens, value);
                    
                // Only HierarchicalLabelViewModel tokens contribute keys; for an outgoing mailbox
                // only the display list changes.
                EingangskanalModel?.AddLabels(labelsToAdd.OfType<HierarchicalLabelViewModel>().Select(x => x.Key));
                EingangskanalModel?.RemoveLabels(labelsToRemove.OfType<HierarchicalLabelViewModel>().Select(x => x.Key));
                EingangskanalModel?.MarkDirty();
            }
        }

        /// <summary>
        /// The value lives on the model and not in a field, so the setter raises the change
        /// notification itself; the other forwarding properties below follow the same pattern.
        /// </summary>
        public string Serveradress
        {
            get => GetRelevantModel().ServerAddress;
            set
            {
                GetRelevantModel().ServerAddress = value;

                this.RaisePropertyChanged(nameof(Serveradress));
            }
        }

        public int Serverport
        {
            get => GetRelevantModel().ServerPort;
            set
            {
                GetRelevantModel().ServerPort = value;

                this.RaisePropertyChanged(nameof(Serverport));
            }
        }

        /// <summary>
        /// Set only through SetValidationError and ResetValidationResult because of the private
        /// setter.
        /// </summary>
        [ListViewColumnSettings(true, true, 0, 20d)]
        public bool HasValidationErrors
        {
            get => _hasValidationErrors;
            private set => SetField(ref _hasValidationErrors, value);
        }

        public LabelSelectorControlViewModel LabelSelectorControlViewModel { get; }
        public LabelTokensChangedCommand LabelTokensChangedCommand { get; }

        public string Username
        {
            get => GetRelevantModel().Username;
            set
            {
                GetRelevantModel().Username = value;

                this.RaisePropertyChanged(nameof(Username));
            }
        }

        public string Password
        {
            get => GetRelevantModel().UserPassword;
            set
            {
                GetRelevantModel().UserPassword = value;

                this.RaisePropertyChanged(nameof(Password));
            }
        }

        public CryptographyProviderViewModel SelectedCryptographyProvider
        {
            // The selection is derived by matching the model's Cryptography value and is null when
            // no provider matches.
            get => AvailableCryptographyProviders.FirstOrDefault(x => x.Value == GetRelevantModel().Cryptography);

            set
            {
                // A null assignment is ignored, so clearing the selection in the view leaves the
                // model's value unchanged.
                if (value == null) {
                    return;
                }

                GetRelevantModel().Cryptography = value.Value;

                this.RaisePropertyChanged(nameof(SelectedCryptographyProvider));
            }
        }

        public ProtocolViewModel SelectedProtocol
        {
            // Like the cryptography selection, this is derived from the model's Protocol value and
            // ignores null assignments.
            get => AvailableProtocols.FirstOrDefault(x => x.Protocol == GetRelevantModel().Protocol);

            set
            {
                if (value == null) {
                    return;
                }

                GetRelevantModel().Protocol = value.Protocol;

                this.RaisePropertyChanged(nameof(SelectedProtocol));

                // Keeps the protocol list column in step with a protocol chosen through this
                // property.
                ProtocolDisplayString = value?.DisplayName;
            }
        }

        [Display(ResourceType = typeof(CYLATRO_Wawi_Organizer_Ticket), Name = "Postfachverwaltung_Tabelle_Protokoll")]
        [ListViewColumnSettings(true, true, 1, double.NaN)]
        public string ProtocolDisplayString
        {
            get => _protocolDisplayString;
            set => SetField(ref _protocolDisplayString, value);
        }

        public string ValidationErrorsTooltip
        {
            get => _validationErrorsTooltip;
            private set => SetField(ref _validationErrorsTooltip, value);
        }

        /// <summary>
        /// Reads the incoming model directly, so this property and IntervalInMinutes require an
        /// incoming mailbox.
        /// </summary>
        public int MaxAgeOfMailInDays
        {
            get => EingangskanalModel.MaxAgeOfMailInDays;
            set
            {
                EingangskanalModel.MaxAgeOfMailInDays = value;

                this.RaisePropertyChanged(nameof(MaxAgeOfMailInDays));
            }
        }

        public int IntervalInMinutes
        {
            get => EingangskanalModel.IntervalInMinutes;
            set
            {
                EingangskanalModel.IntervalInMinutes = value;

                this.RaisePropertyChanged(nameof(IntervalInMinutes));
            }
        }

        public ObservableDataSource<TicketPostfachViewModel> AvailableResponseChannels { get; }

        public TicketPostfachViewModel SelectedResponseChannel
        {
            // Matches the response channel by Name against the outgoing channel stored on the
            // incoming model, not by reference.
            get => AvailableResponseChannels.FirstOrDefault(x => x.Name == EingangskanalModel.EmailAusgangskanal?.Name);

            set
            {
                if (value is null) {
                    return;
                }

                // Stores the chosen view model's outgoing model, which is null if that entry wraps
                // an incoming mailbox.
                EingangskanalModel.EmailAusgangskanal = value.AusgangskanalModel;

                this.RaisePropertyChanged(nameof(SelectedResponseChannel));
            }
        }

        public StatusViewModel SelectedStatus
        {
            // Matches statuses by the key of their model against the status key stored on the
            // incoming model.
            get => AvailableStatuses.FirstOrDefault(x => x.GetModel().GetKey() == EingangskanalModel.Status);

            set
            {
                if (value is null) {
                    return;
                }

                EingangskanalModel.Status = value.GetModel().GetKey();

                this.RaisePropertyChanged(nameof(SelectedStatus));
            }
        }

        /// <summary>
        /// True only for view models built with the incoming constructor.
        /// </summary>
        public bool IsEingangspostfach => EingangskanalModel != null;

        [Display(ResourceType = typeof(CYLATRO_Wawi_Organizer_Ticket), Name = "Postfachverwaltung_Tabelle_Name")]
        [ListViewColumnSettings(true, true, 2, double.NaN)]
        public string Name
        {
            get => GetRelevantModel().Name;
            set
            {
                GetRelevantModel().Name = value;

                this.RaisePropertyChanged(nameof(Name));
            }
        }

        public ObservableDataSource<ProtocolViewModel> AvailableProtocols { get; }

        public ObservableDataSource<CryptographyProviderViewModel> AvailableCryptographyProviders { get; }

        public bool Standard
        {
            // Reads as false for incoming mailboxes, but the setter requires an outgoing model.
            get => AusgangskanalModel?.Standard ?? false;
            set
            {
                AusgangskanalModel.Standard = value;

                this.RaisePropertyChanged(nameof(Standard));
            }
        }

        /// <summary>
        /// Filters the response channel list down to entries whose IsEingangspostfach is false,
        /// meaning outgoing mailboxes; a new operator is created on every read.
        /// </summary>
        public BinaryOperator ResponseChannelsFilterCriteria => new BinaryOperator(
            nameof(IsEingangspostfach),
            false
        );

        public string EmailAddress
        {
            get => GetRelevantModel().EmailAddress;
            set
            {
                GetRelevantModel().EmailAddress = value;

                this.RaisePropertyChanged(nameof(EmailAddress));
            }
        }

        public ObservableDataSource<StatusViewModel> AvailableStatuses { get; }

        internal EmailEingangskanalKey EingangsKey { get; }
        internal AusgangskanalKey AusgangsKey { get; }
    }
}
