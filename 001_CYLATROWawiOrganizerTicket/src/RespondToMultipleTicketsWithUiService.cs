/*
 * Opens a dialog for answering several tickets at once and, once it is confirmed, builds one
 * outgoing message for each checked ticket, then sends and saves them together. The public
 * RespondToSelectedTickets loads the tickets, turns each into a recipient view model, loads them
 * and the status list into a dialog controller, and shows the dialog with a close callback. On
 * confirmation the callback reads the dialog result, fetches the extra respond infos and the
 * external mail channels, and builds the messages through BuildMessages. It hands them to
 * PersistAndRespondWithTransactionService, then either publishes change messages on the hub or
 * shows each error. The controller is shared by the opener and the callback, and the callback
 * disposes it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using DevExpress.XtraRichEdit;
using Easy.MessageHub;
using cylatroErrorHandling;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Windows.ApplicationBar;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Vorgangserkennung.MessageBusEvents;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.Messages;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelectedView.RespondToMultipleTickets;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView;
using CYLATRO.Wawi.Organizer.Ticket.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket
{
	internal class RespondToMultipleTicketsWithUiService : IRespondToMultipleTicketsWithUiService
	{
		private readonly IRespondToMultipleTicketsService _respondToMultipleTicketsService;
		private readonly IDialogWindowService _dialogWindowService;
		private readonly IUserAccountService _userAccountService;
		private readonly TicketService _ticketService;
		private readonly IMessageHub _publisher;
		private readonly IAddMessageService _addMessageService;
		private readonly IAnhangWhitelistAggregate _anhangWhitelistAggregate;
		private readonly TicketResponseDataFactory _ticketResponseDataFactory = new();
		private readonly OutgoingMessageBuilder _outgoingMessageBuilder = new();

		public RespondToMultipleTicketsWithUiService(IRespondToMultipleTicketsService respondToMultipleTicketsService,
			IDialogWindowService dialogWindowService,
			IUserAccountService userAccountService,
			TicketService ticketService,
			IMessageHub publisher,
			IAddMessageService addMessageService,
			IAnhangWhitelistAggregate anhangWhitelistAggregate)
		{
			_respondToMultipleTicketsService = respondToMultipleTicketsService;
			_dialogWindowService = dialogWindowService;
			_userAccountService = userAccountService;
			_ticketService = ticketService;
			_publisher = publisher;
			_addMessageService = addMessageService;
			_anhangWhitelistAggregate = anhangWhitelistAggregate;
		}

		/// <summary>
		/// Returns a closure over the controller and the ticket set and keys loaded when the dialog
		/// opened, so the callback works on that snapshot rather than reloading.
		/// </summary>
		private Action<IDialogCommandViewModel> GetRespondToSelectedTicketsDialogCloseCallBack(RespondToMultipleTicketsDialogController dialogController, ISet<Core.Domain.Ticket.Ticket> tickets, ISet<TicketKey> ticketKeys)
		{
			return async result =>
			{
				if (result.Command is ConfirmRespondToMultipleTicketsCommand)
				{
					var diagResult = dialogController.GetDialogResult();
					// Only checked rows get a message; unchecked tickets stay in the dialog result
					// but are dropped here.
					var checkedResponseViewModels = diagResult.SelectedTickets
						.Where(vm => vm.IsChecked).ToList();
					var selectedAusgangskanalKey = diagResult.SelectedAusgangskanalKey;
					// Respond infos are fetched only for the checked keys. BuildTicketResponseData
					// later looks up exactly one info per checked ticket with Single.
					var additionalRespondInfos = _ticketService.GetAdditionalRespondInfos(new HashSet<TicketKey>(checkedResponseViewModels.Select(responseViewModel => responseViewModel.Key)), selectedAusgangskanalKey);
					var externalCommunicationChannels = await ExternalCommunicationService.GetAllChannelsAsync();
					var ticketResponseDatas = BuildMessages(checkedResponseViewModels, additionalRespondInfos, diagResult, externalCommunicationChannels);

					// The service returns a success flag plus the collected errors instead of
					// throwing, and the branch below picks the follow-up.
					var (everythingOk, errors) = await new PersistAndRespondWithTransactionService(_userAccountService,
						_addMessageService,
						_respondToMultipleTicketsService)
						.SendMultipleMessagesAndSaveToDatabaseAsync(diagResult.StatusToUpdateTo, ticketResponseDatas, tickets, externalCommunicationChannels);

					if (everythingOk)
					{
						// Change messages go out only after full success. They cover the whole
						// loaded ticket set and key set, and the current user is reported as the
						// new Bearbeiter.
						PublishMessages(tickets, ticketKeys, diagResult.StatusToUpdateTo, new User(_userAccountService.CurrentUser.BenutzerKey, _userAccountService.CurrentUser.UserDisplayName));
					}
					else
					{
						errors.ForEach(cylatroErrorHandler.Show);
					}
				}
				// Runs whether or not the reply was confirmed, so the controller is released once
				// the dialog closes by any command. This is the only place where it is
				// disposed.
				dialogController.Dispose();
			};
		}

		/// <summary>
		/// Publishes in a fixed order: messages changed, then status changed, then Bearbeiter
		/// changed.
		/// </summary>
		private void PublishMessages(ISet<Core.Domain.Ticket.Ticket> tickets, ISet<TicketKey> ticketKeys, StatusModel statusToUpdateTo, User currentUser)
		{
			_publisher.Publish(new TicketMessagesChangedMessage(tickets));
			// A null status means none was chosen in the dialog, so no status message is sent.
			if (statusToUpdateTo != null)
			{
				_publisher.Publish(new TicketStatusChangedMessage(ticketKeys, statusToUpdateTo.Key, statusToUpdateTo.Name));
			}
			_publisher.Publish(new TicketBearbeiterChangedMessage(ticketKeys, currentUser));
		}

		private List<TicketResponseData> BuildMessages(List<RespondToMultipleTicketsTicketRecipientViewModel> checkedResponseViewModels, IList<AdditionalRespondInfo> additionalRespondInfos, RespondToMultipleTicketsDialogResult diagResult, (List<EmailEingangskanalModel> EmailEingangskanalModels, List<EmailAusgangskanalModel> EmailAusgangskanalModels) externalCommunicationChannels)
		{
			var currentUser = _userAccountService.CurrentUser;

			var ticketResponseDatas = new List<TicketResponseData>();

			// Keeps the first channel view model for each receiver address. For example, three
			// checked tickets with receivers A, A and B give two entries, and these become the
			// shared instances for all tickets.
			var selectedResponseChannels = checkedResponseViewModels
				.Select(x => x.SelectedResponseChannel)
				.DistinctBy(x => x.Receiver)
				.ToList();

			var (eingangskanaele, ausgangskanaele) = externalCommunicationChannels;
			// ToDictionary throws if two outgoing channels share a key.
			var mailadressesOfAusgangskanaele = ausgangskanaele.ToDictionary(key => key.Key, value => value.EmailAddress);

			// The sender channel is resolved once and then passed unchanged to every ticket's
			// message.
			var ausgangskanalResponseChannel = EnsureSameInstanceOfResponseChannel(selectedResponseChannels, diagResult, mailadressesOfAusgangskanaele);
			foreach (var responseViewModel in checkedResponseViewModels)
			{
				var ticketResponseData = BuildTicketResponseData(additionalRespondInfos, diagResult, responseViewModel, selectedResponseChannels, ausgangskanaele, eingangskanaele, ausgangskanalResponseChannel, currentUser, mailadressesOfAusgangskanaele);
				ticketResponseDatas.Add(ticketResponseData);
			}

			return ticketResponseDatas;
		}

		private TicketResponseData BuildTicketResponseData(IList<AdditionalRespondInfo> additionalRespondInfos, RespondToMultipleTicketsDialogResult diagResult, RespondToMultipleTicketsTicketRecipientViewModel responseViewModel, List<ResponseChannelViewModel> selectedResponseChannels, List<EmailAusgangskanalModel> ausgangskanaele, List<EmailEingangskanalModel> eingangskanaele, ResponseChannel ausgangskanalResponseChannel, IUserAccount currentUser, Dictionary<AusgangskanalKey, string> mailadressesOfAusgangskanaele)
		{
			// Single throws when no info, or more than one, matches the ticket key.
			var matchingAdditionalRespondInfo = additionalRespondInfos.Single(ari => ari.TicketKey == responseViewModel.Key);

			// Swaps the ticket's selected channel for the instance from the distinct list, so
			// tickets with the same receiver point to one object.
			EnsureSameInstanceOfResponseChannel(selectedResponseChannels, responseViewModel);

			// The incoming channel comes only from the chosen outgoing channel, so it is the same
			// for every ticket, though it is worked out again on each call. Single throws if the
			// chosen key is not among the outgoing channels.
			var eingangskanalKey = MatchingImapChannelForSmtpChannelService.GetMatchingEingangskanal(ausgangskanaele.Single(ausgangskanal => ausgangskanal.Key == diagResult.SelectedAusgangskanalKey), eingangskanaele);

			var ticketResponseData = _ticketResponseDataFactory.CreateTicketResponseData(responseViewModel, matchingAdditionalRespondInfo, diagResult, ausgangskanalResponseChannel, eingangskanalKey);
			// The same HTML body yields both the plain-text and the HTML part of each message.
			var plainTextContent = GetPlainTextFromHtml(diagResult.MessageContent);

			var attachmentFileDuplicates = diagResult.AddedAttachments.Select(GetFileDuplicate).ToList(); //Duplicates to distinct files for each ticket

			var outgoingMessage = _outgoingMessageBuilder.CreateMessageFrom(ticketResponseData, plainTextContent, diagResult.MessageContent, attachmentFileDuplicates, currentUser, mailadressesOfAusgangskanaele);
			return outgoingMessage;
		}


		/// <summary>
		/// Looks up the address of the chosen outgoing channel (the indexer throws if the key is
		/// absent). It returns the selected channel whose receiver equals that address, or else
		/// builds a new email channel for that address.
		/// </summary>
		private ResponseChannel EnsureSameInstanceOfResponseChannel(List<ResponseChannelViewModel> responseChannelViewModels, RespondToMultipleTicketsDialogResult diagResult, Dictionary<AusgangskanalKey, string> mailadressesOfAusgangskanaele)
		{
			var adress = mailadressesOfAusgangskanaele[diagResult.SelectedAusgangskanalKey];
			var ticketResponse = responseChannelViewModels.FirstOrDefault(x => x.Receiver == adress);
			if (ticketResponse is null)
			{
				// The fallback channel gets a fresh key and Availability.None, since it does not
				// come from any ticket's address list.
				return new(new AntwortkanalKey(), OutputChannelType.Email, adress, Core.Domain.Availability.None);
			}
			return ticketResponse.GetResponseChannelModel();
		}

		/// <summary>
		/// First throws when no channel in the list has the row's receiver. The list is built from
		/// the checked rows' own channels, so each checked row's receiver is in it.
		/// </summary>
		private void EnsureSameInstanceOfResponseChannel(List<ResponseChannelViewModel> responseChannelViewModels, RespondToMultipleTicketsTicketRecipientViewModel responseViewModel)
		{
			responseViewModel.SelectedResponseChannel = responseChannelViewModels.First(x => x.Receiver == responseViewModel.SelectedResponseChannel.Receiver);
		}

		private static AttachmentFile GetFileDuplicate(Attachment attachment)
		{
			// Copies every file property except the key. A fresh DateiKey gives each ticket its
			// own attachment record with the same name, hash, path and contents.
			return new(new CYLATRO.Data.Contracts.Keys.DateiKey(), attachment.File.Creator, attachment.File.Name, attachment.File.Extension, attachment.File.Size, attachment.File.Hash, attachment.File.Path, attachment.File.Contents);
		}

		private string GetPlainTextFromHtml(string htmlContent)
		{
			// Loading the HTML into the DevExpress document server and reading Text drops the
			// markup and leaves the plain text.
			var richEdit = new RichEditDocumentServer { HtmlText = htmlContent };
			return richEdit.Text;
		}

		private List<RespondToMultipleTicketsTicketRecipientViewModel> GetViewModelsFromSelectedTicketsForMultiResponse(ISet<Core.Domain.Ticket.Ticket> tickets)
		{
			// Builds one recipient row per ticket. The subject comes from the initial message, and
			// the reply target comes from the latest incoming message.
			return tickets.Select(ticket =>
			{
				var responseChannels = GetResponseChannels(ticket);
				var initialMessage = ticket.GetInitialMessage();
				var erstemtEingehendeMessage = ticket.GetLatestIncomingMessage();
				// Prefers the first reply-to channel of that message and falls back to its sender
				// channel. If both are missing, the row starts with no selected channel.
				var ticketAntwortBasis = erstemtEingehendeMessage.AntwortAnAntwortkanal.FirstOrDefault() ?? erstemtEingehendeMessage.AbsenderAntwortkanal;
				var selectedResponseChannel = ticketAntwortBasis is not null ? new ResponseChannelViewModel(ticketAntwortBasis) : null;
				return new RespondToMultipleTicketsTicketRecipientViewModel(initialMessage.Subject.UserInputSubject, responseChannels, selectedResponseChannel, ticket.Key);
			}).ToList();
		}

		private ObservableCollection<ResponseChannelViewModel> GetResponseChannels(Core.Domain.Ticket.Ticket ticket)
		{
			// The choices offered per ticket are the ticket's mail addresses. RefreshData fills
			// DataSource, so it must run before the collection is copied.
			var dataSource = new TicketMailadressesDataSource(TicketMailadressesModelFactory.CreateFrom(ticket));
			dataSource.RefreshData();

			return new(dataSource.DataSource);
		}

		private void RespondToSelectedTickets(PredefinedAnswerViewModel answer, ISet<TicketKey> ticketKeys)
		{
			var tickets = _ticketService.GetTickets(ticketKeys, _userAccountService.CurrentUser, _anhangWhitelistAggregate);
			var viewModels = GetViewModelsFromSelectedTicketsForMultiResponse(tickets);

			// With no rows (no tickets loaded) no dialog is shown, and no controller is created,
			// so there is nothing to dispose.
			if (viewModels.Any())
			{
				// A new controller is resolved for each dialog. The close callback is its only
				// disposer.
				var dialogController = new InstanceResolver().GetInstance<RespondToMultipleTicketsDialogController>();
				// Every known status is offered as a possible status to set on the answered
				// tickets.
				var availableTicketStatuseModels = StatusService.GetAll().Select(ticketStatus => new TicketStatusViewModel(ticketStatus)).ToList();
				dialogController.SetDialogData(viewModels, availableTicketStatuseModels, ticketKeys);

				// Without a predefined answer the dialog starts with an empty reply text.
				if (answer is not null)
				{
					dialogController.SetResponseText(answer.HtmlContent);
				}

				var respondToSelectedTicketsDialogCloseCallBack = GetRespondToSelectedTicketsDialogCloseCallBack(dialogController, tickets, ticketKeys);
				_dialogWindowService.Show(dialogController, null, respondToSelectedTicketsDialogCloseCallBack, null);
			}
		}

		/// <summary>
		/// Public entry point with no predefined answer.
		/// </summary>
		public void RespondToSelectedTickets(ISet<TicketKey> selectedTickets)
		{
			RespondToSelectedTickets(null, selectedTickets);
		}
	}
}
