/*
 * Builds TicketPostfachViewModel instances for new and existing incoming and outgoing channels.
 * Each method passes the shared data sources and commands to the constructor, then preselects the
 * protocol and the encryption, and for incoming channels the response channel. New channels get
 * fixed defaults found with Single, so a missing or duplicated entry in the protocol or encryption
 * list throws. Existing channels use FirstOrDefault, so an unmatched value leaves that selection
 * null for the validation rules to report.
 */
using System.Linq;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload;
using CYLATRO.Wawi.Organizer.Ticket.Shared.LabelSelector;
using CYLATRO.Wawi.Organizer.Ticket.StatusVerwaltung;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung
{
    internal static class TicketPostfachViewModelFactory
    {
        /// <summary>
        /// New incoming channel: IMAP and plain text are preselected, and the first mailbox marked
        /// Standard becomes the response channel.
        /// </summary>
        internal static TicketPostfachViewModel GetNewInput(EmailEingangskanalModel eingangspostfachDomainModel,
            LabelSelectorController labelSelectorController,
            LabelTokensChangedCommand labelTokensChangedCommand,
            ObservableDataSource<TicketPostfachViewModel> postfaecherDatasource,
            ObservableDataSource<ProtocolViewModel> allProtocols,
            ObservableDataSource<CryptographyProviderViewModel> cryptoProviderViewModelsDatasource,
            TestConnectionCommand testConnectionCommand,
            ObservableDataSource<StatusViewModel> availableStatuses)
        {
            // The initializer's assignments run after the constructor, so they override anything
            // the constructor set for these properties.
            return new TicketPostfachViewModel(eingangspostfachDomainModel, labelSelectorController,
                labelTokensChangedCommand, postfaecherDatasource, allProtocols, cryptoProviderViewModelsDatasource,
                testConnectionCommand, availableStatuses)
            {
                SelectedProtocol = allProtocols.Single(x => x.Protocol == EmailChannelProtocol.Imap),
                SelectedCryptographyProvider =
                    cryptoProviderViewModelsDatasource.Single(x => x.Value == Mailing.VerschluesselungsTyp.PlainText),
                SelectedResponseChannel = postfaecherDatasource.FirstOrDefault(x => x.Standard),
            };
        }

        /// <summary>
        /// New outgoing channel: SMTP and plain text are preselected. No status list is passed and
        /// no response channel is set.
        /// </summary>
        internal static TicketPostfachViewModel GetNewOutput(EmailAusgangskanalModel ausgangspostfachDomainModel,
            LabelSelectorController labelSelectorController, LabelTokensChangedCommand labelTokensChangedCommand,
            ObservableDataSource<TicketPostfachViewModel> postfaecherDatasource,
            ObservableDataSource<ProtocolViewModel> allProtocols,
            ObservableDataSource<CryptographyProviderViewModel> cryptoProviderViewModelsDatasource,
            TestConnectionCommand testConnectionCommand)
        {
            return new TicketPostfachViewModel(ausgangspostfachDomainModel, labelSelectorController,
                labelTokensChangedCommand, postfaecherDatasource, allProtocols, cryptoProviderViewModelsDatasource,
                testConnectionCommand)
            {
                SelectedProtocol = allProtocols.Single(x => x.Protocol == EmailChannelProtocol.Smtp),
                SelectedCryptographyProvider =
                    cryptoProviderViewModelsDatasource.Single(x => x.Value == Mailing.VerschluesselungsTyp.PlainText),
            };
        }

        internal static TicketPostfachViewModel GetExistingOutput(EmailAusgangskanalModel ausgangspostfachDomainModel,
            LabelSelectorController labelSelectorController, LabelTokensChangedCommand labelTokensChangedCommand,
            ObservableDataSource<TicketPostfachViewModel> postfaecherDatasource,
            ObservableDataSource<ProtocolViewModel> allProtocols,
            ObservableDataSource<CryptographyProviderViewModel> cryptoProviderViewModelsDatasource,
            TestConnectionCommand testConnectionCommand)
        {
            return new TicketPostfachViewModel(ausgangspostfachDomainModel, labelSelectorController,
                labelTokensChangedCommand, postfaecherDatasource, allProtocols, cryptoProviderViewModelsDatasource,
                testConnectionCommand)
            {
                SelectedProtocol = allProtocols.FirstOrDefault(x => x.Protocol == EmailChannelProtocol.Smtp),
                SelectedCryptographyProvider =
                    cryptoProviderViewModelsDatasource.FirstOrDefault(x =>
                        x.Value == ausgangspostfachDomainModel.Cryptography)
            };
        }

        /// <summary>
        /// Existing incoming channel: the protocol, encryption and labels come from the domain
        /// model, and the response channel is looked up among sendChannelViewModels.
        /// </summary>
        internal static TicketPostfachViewModel GetExistingInput(EmailEingangskanalModel eingangspostfachDomainModel,
            LabelSelectorController labelSelectorController,
            LabelTokensChangedCommand labelTokensChangedCommand,
            ObservableDataSource<TicketPostfachViewModel> postfaecherDatasource,
            ObservableDataSource<ProtocolViewModel> allProtocols,
            ObservableDataSource<CryptographyProviderViewModel> cryptoProviderViewModelsDatasource,
            System.Collections.Generic.List<TicketPostfachViewModel> sendChannelViewModels,
            TestConnectionCommand testConnectionCommand, ObservableDataSource<StatusViewModel> availableStatuses)
        {
            return new TicketPostfachViewModel(eingangspostfachDomainModel, labelSelectorController,
                labelTokensChangedCommand, postfaecherDatasource, allProtocols, cryptoProviderViewModelsDatasource,
                testConnectionCommand, availableStatuses)
            {
                SelectedProtocol =
                    allProtocols.FirstOrDefault(protocol => protocol.Protocol == eingangspostfachDomainModel.Protocol),
                SelectedCryptographyProvider = cryptoProviderViewModelsDatasource.FirstOrDefault(cryptoProvider =>
                    cryptoProvider.Value == eingangspostfachDomainModel.Cryptography),
                SelectedResponseChannel = sendChannelViewModels.FirstOrDefault(sendChannelViewModel =>
                    ReferenceEquals(sendChannelViewModel.EingangskanalModel, eingangspostfachDomainModel)),
                TicketLabelDisplayTokens = labelSelectorController.ViewModel.TicketLabelViewModels
                    .Where(labelViewModel => eingangspostfachDomainModel.LabelKeys.Contains(labelViewModel.Key))
                    .Cast<object>()
                    .ToList()
            };
        }
    }
}
