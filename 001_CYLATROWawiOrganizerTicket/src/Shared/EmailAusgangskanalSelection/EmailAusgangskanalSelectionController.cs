/*
 * Drives a selectable list of outbound email channels. RefreshAsync first loads the inbound
 * channels, then refreshes the data source on the UI thread. That refresh re-reads all send
 * channels, sorts them by display name, and flags each one that has no matching inbound channel.
 * Initialisation runs this refresh before the base initialisation. The helper methods select a
 * channel by key, or the default one.
 */
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;

public sealed class EmailAusgangskanalSelectionController : WawiContentControllerBase<EmailAusgangskanalSelectionViewModel>
{
	private readonly ObservableDataSource<EmailAusgangskanalViewModel> _ausgangskanaele;

	private readonly IExternalCommunicationService _externalCommunicationService;

	/// <summary>
	/// Inbound channels from the last refresh; null until RefreshAsync has run. Each rebuild of the
	/// list reads this field to compute the fault flag.
	/// </summary>
	private IList<EmailEingangskanalModel> _inboundChannels;

	public EmailAusgangskanalSelectionController(IExternalCommunicationService externalCommunicationService)
	{
		_externalCommunicationService = externalCommunicationService;
		_ausgangskanaele = new ObservableDataSource<EmailAusgangskanalViewModel>(GetAusgangskanaele);
		base.ViewModel = new EmailAusgangskanalSelectionViewModel(_ausgangskanaele);
	}

	public async Task RefreshAsync()
	{
		(IList<EmailEingangskanalModel> ausgangskanaele, _) = await ExternalCommunicationService.GetAllChannelsAsync().ConfigureAwait(continueOnCapturedContext: true);
		// This is stored before the data source is refreshed, because the rebuild that follows
		// reads it.
		_inboundChannels = ausgangskanaele;
		await ExecuteAction.OnUIThreadAsync(RefreshAusgangskanaele).ConfigureAwait(continueOnCapturedContext: true);
	}

	internal void RefreshAusgangskanaele()
	{
		_ausgangskanaele.RefreshData();
	}

	protected override async Task OnInitializeAsync()
	{
		await RefreshAsync().ConfigureAwait(continueOnCapturedContext: true);
		await base.OnInitializeAsync().ConfigureAwait(continueOnCapturedContext: true);
	}

	private IEnumerable<EmailAusgangskanalViewModel> GetAusgangskanaele()
	{
		return (from ausgangskanal in _externalCommunicationService.GetAllSendChannels()
			select new EmailAusgangskanalViewModel(new CYLATRO.Data.Contracts.Keys.Ticketsystem.AusgangskanalKey(ausgangskanal.Key.Identifier), ausgangskanal.Name, ausgangskanal.Standard, !MatchingEingangskanalExists(ausgangskanal))).OrderBy((EmailAusgangskanalViewModel ausgangskanal) => ausgangskanal.DisplayName);
	}

	private bool MatchingEingangskanalExists(EmailAusgangskanalModel emailAusgangskanal)
	{
		return ExternalCommunicationService.MatchingEingangskanalExists(emailAusgangskanal, _inboundChannels);
	}

	internal void SelectAusgangskanal(CYLATRO.Data.Contracts.Keys.Ticketsystem.AusgangskanalKey key)
	{
		// If no channel has the key, the current selection stays unchanged.
		EmailAusgangskanalViewModel emailAusgangskanalViewModel = base.ViewModel.AvailableAusgangskanaele.SingleOrDefault((EmailAusgangskanalViewModel x) => x.Key == key);
		if (emailAusgangskanalViewModel != null)
		{
			base.ViewModel.SelectedAusgangskanal = emailAusgangskanalViewModel;
		}
	}

	internal void SelectDefault()
	{
		// With no channel marked as default, this falls back to the first channel in name order,
		// or null if the list is empty. SingleOrDefault throws if more than one channel is marked
		// as default.
		base.ViewModel.SelectedAusgangskanal = base.ViewModel.AvailableAusgangskanaele.SingleOrDefault((EmailAusgangskanalViewModel x) => x.IsDefault) ?? _ausgangskanaele.FirstOrDefault();
	}
}
