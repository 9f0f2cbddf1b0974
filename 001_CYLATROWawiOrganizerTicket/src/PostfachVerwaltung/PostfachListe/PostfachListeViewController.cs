/*
 * Manages the mailbox list shown in the settings page. A list view controller displays one row
 * view model per outgoing or incoming e-mail channel. Those rows come from an observable data
 * source that loads them from the external communication service when the controller initializes.
 * Next to the rows, two plain lists hold the underlying outgoing and incoming channel models, and
 * the add, delete and load methods keep them in step with the rows. List selection changes are
 * passed on as SelectedPostfachChanged, and the edit side calls back in to refresh a row's name or
 * protocol column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Contracts.Selection;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachListe
{
	public sealed class PostfachListeViewController : WawiContentControllerBase<PostfachListeViewModel>
	{
		private readonly IListViewController<PostfachListViewModel> _ticketPostfachListViewController;
		private readonly ObservableDataSource<PostfachListViewModel> _ticketPostfachViewModels;
		/// <summary>
		/// Outgoing channel models behind the rows; GetAusgangspostfaecher hands out this same list
		/// instance, not a copy.
		/// </summary>
		private readonly List<EmailAusgangskanalModel> _ausgangspostfaecher;
		/// <summary>
		/// Incoming channel models behind the rows; GetEingangspostFaecher hands out this same list
		/// instance, not a copy.
		/// </summary>
		private readonly List<EmailEingangskanalModel> _eingangspostfaecher;
		private readonly IExternalCommunicationService _externalCommunicationService;

		internal event Action<PostfachListViewModel> SelectedPostfachChanged;

		public PostfachListeViewController(
			IListViewController<PostfachListViewModel> ticketPostfachListViewController,
			DeletePostfachCommand deletePostfachCommand,
			IExternalCommunicationService externalCommunicationService)
		{
			_ticketPostfachListViewController = ticketPostfachListViewController;
			_externalCommunicationService = externalCommunicationService;
			// The source calls GetAvailablePostfaecher when it is refreshed, which happens in
			// OnInitializeAsync.
			_ticketPostfachViewModels = new ObservableDataSource<PostfachListViewModel>(GetAvailablePostfaecher);
			_ticketPostfachListViewController.DataSource = _ticketPostfachViewModels;
			_eingangspostfaecher = new List<EmailEingangskanalModel>();
			_ausgangspostfaecher = new List<EmailAusgangskanalModel>();
			// Both add commands receive this controller; the cross-row validation rules read the
			// rows through the list view model passed last.
			this.ViewModel = new PostfachListeViewModel(
				deletePostfachCommand,
				new AddEingangspostfachCommand(this),
				new AddAusgangspostfachCommand(this),
				_ticketPostfachListViewController.ViewModel);
			_ticketPostfachListViewController
				.WhenSelectionChanged
				.Subscribe(HandleTicketPostfachListViewControllerCurrentItemChanged);
		}

		/// <summary>
		/// Take(2) is enough to tell exactly one selected row from several without enumerating the
		/// whole selection.
		/// </summary>
		private void HandleTicketPostfachListViewControllerCurrentItemChanged(
			ItemSelectionChangedEventArgs<PostfachListViewModel> eventArgs)
		{
			// Passes null when nothing or more than one row is selected; only a single selected
			// row is passed on.
			var selectedItems = eventArgs.ItemsSelectedAfter.Take(2).ToList();
			SelectedPostfachChanged?.Invoke(selectedItems.Count == 1 ? selectedItems[0] : null);
		}

		/// <summary>
		/// Rows are removed from the source first, then each model is dropped from its list by
		/// type. Deleting an outgoing channel also sets EmailAusgangskanal to null on every
		/// incoming channel where HasMatchingAusgangskanal is true, so none keeps a removed
		/// channel. Any other model type throws NotSupportedException, and by that point the rows
		/// are already gone from the source.
		/// </summary>
		internal void DeletePostfach(IList<PostfachListViewModel> postfachListViewModels)
		{
			_ticketPostfachViewModels.RemoveRange(postfachListViewModels);
			foreach (var postfachViewModel in postfachListViewModels)
			{
				switch (postfachViewModel.PostfachModel)
				{
					case EmailEingangskanalModel eingangskanalModel:
						_eingangspostfaecher.Remove(eingangskanalModel);
						break;
					case EmailAusgangskanalModel ausgangskanalModel:
						_eingangspostfaecher
							.Where(eingangskanalModel => eingangskanalModel.HasMatchingAusgangskanal(ausgangskanalModel))
							.ForEach(eingangskanalModel => eingangskanalModel.EmailAusgangskanal = null);
						_ausgangspostfaecher.Remove(ausgangskanalModel);
						break;
					default:
						throw new NotSupportedException();
				}
			}
		}

		/// <summary>
		/// Callers get the live list, so later adds and deletes show up in it and changes they make
		/// affect this controller.
		/// </summary>
		internal List<EmailAusgangskanalModel> GetAusgangspostfaecher()
		{
			return _ausgangspostfaecher;
		}

		internal List<EmailEingangskanalModel> GetEingangspostFaecher()
		{
			return _eingangspostfaecher;
		}

		/// <summary>
		/// Base initialization and loading of the rows run at the same time; the returned task
		/// completes when both have finished.
		/// </summary>
		protected override Task OnInitializeAsync()
		{
			return Task.WhenAll(
				base.OnInitializeAsync(),
				_ticketPostfachViewModels.RefreshDataAsync());
		}

		/// <summary>
		/// Clears the validation result on every row currently in the data source.
		/// </summary>
		internal void ResetValidationResultsOnViewModels()
		{
			foreach (var postfachListViewModel in _ticketPostfachViewModels)
			{
				postfachListViewModel.ResetValidationResult();
			}
		}

		/// <summary>
		/// Creates an empty outgoing channel, adds its row and its model, then selects the new row
		/// in the list.
		/// </summary>
		internal void AddSendPostfach()
		{
			var postfach = new EmailAusgangskanalModel();
			var postfachViewModel = new PostfachListViewModel(postfach);
			_ticketPostfachViewModels.Add(postfachViewModel);
			_ausgangspostfaecher.Add(postfach);
			_ticketPostfachListViewController.Select(postfachViewModel);
		}

		/// <summary>
		/// Same as AddSendPostfach, but for an empty incoming channel tracked in the incoming list.
		/// </summary>
		internal void AddReceivePostfach()
		{
			var postfach = new EmailEingangskanalModel();
			var postfachViewModel = new PostfachListViewModel(postfach);
			_ticketPostfachViewModels.Add(postfachViewModel);
			_eingangspostfaecher.Add(postfach);
			_ticketPostfachListViewController.Select(postfachViewModel);
		}

		/// <summary>
		/// Builds the rows with all outgoing channels first and the incoming channels after them,
		/// and appends each channel model to the matching list. For example, 2 send and 3 receive
		/// channels give 5 rows, the first two outgoing.
		/// </summary>
		private IList<PostfachListViewModel> GetAvailablePostfaecher()
		{
			var availablePostfaecher = new List<PostfachListViewModel>();

			IList<EmailAusgangskanalModel> allSendChannels =
				_externalCommunicationService.GetAllSendChannels();
			List<PostfachListViewModel> sendPostfaecher =
				allSendChannels.Select(
					sendChannel =>
					{
						var sendPostfach = new PostfachListViewModel(sendChannel);

						return sendPostfach;
					}).ToList();
			availablePostfaecher.AddRange(sendPostfaecher);
			_ausgangspostfaecher.AddRange(allSendChannels);

			IList<EmailEingangskanalModel> allReceiveChannels =
				ExternalCommunicationService.GetAllReceiveChannels();
			// This Select is lazy and is only enumerated when AddRange below consumes it.
			IEnumerable<PostfachListViewModel> receivePostfaecher = allReceiveChannels
				.Select(receiveChannel =>
				{
					var eingangspostfach = new PostfachListViewModel(receiveChannel);
					return eingangspostfach;
				});
			availablePostfaecher.AddRange(receivePostfaecher);
			_eingangspostfaecher.AddRange(allReceiveChannels);

			return availablePostfaecher;
		}

		/// <summary>
		/// Finds the row whose PostfachModel equals (==) the edited view model's EmailChannelModel
		/// and refreshes its name; Single throws if no row or more than one row matches.
		/// </summary>
		internal void UpdateName(PostfachViewModel postfachViewModel)
		{
			var postFachListViewModel = _ticketPostfachListViewController.DataSource.Single(postfachListViewModel =>
				postfachListViewModel.PostfachModel == postfachViewModel.EmailChannelModel);

			postFachListViewModel.RefreshName();
		}

		/// <summary>
		/// Same lookup as UpdateName, but refreshes the protocol column; it throws under the same
		/// conditions.
		/// </summary>
		internal void UpdateProtocol(PostfachViewModel postfachViewModel)
		{
			var postFachListViewModel = _ticketPostfachListViewController.DataSource.Single(postfachListViewModel =>
				postfachListViewModel.PostfachModel == postfachViewModel.EmailChannelModel);

			postFachListViewModel.RefreshProtocol();
		}

		/// <summary>
		/// True as soon as the data source holds at least one row, whether incoming or outgoing.
		/// </summary>
		internal bool AnyPostfaecherExist()
		{
			return _ticketPostfachViewModels.Any();
		}
	}
}
