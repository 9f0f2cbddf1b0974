/*
 * Queues ticket item keys of messages awaiting Vorgangserkennung and passes them in batches to the
 * detection service, announcing start, end and detected items on the message hub. Keys arrive
 * through InitializeAsync, which loads all pending messages, and through Push, which loads those
 * of the given tickets. Both go through InternalPush, which skips keys already queued.
 * ErkenneVorgaengeFromWorkloadAsync uses a busy flag so that only one run proceeds at a time.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.Events;
using System.Linq;
using System.Threading.Tasks;
using CYLATRO.Keys;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Wawi.Organizer.Ticket.Services.Vorgangserkennung
{
	internal sealed class VorgangserkennungWorker : IVorgangserkennungWorker
	{
		private readonly object _vorgangsErkennungLocker = new();
		private readonly IMessageHub _publisher;
		private readonly ConcurrentStack<TicketItemKey> _workload;
		private readonly ISettingsRepository _settingsRepository;
		private readonly IMessageRepository _messageRepository;
		private bool _isBusy;
		private readonly IVorgangserkennungService _vorgangserkennungService;

		public VorgangserkennungWorker(IMessageHub publisher,
			ISettingsRepository settingsRepository,
			IMessageRepository messageRepository,
			IVorgangserkennungService vorgangserkennungService)
		{
			_publisher = publisher;
			_settingsRepository = settingsRepository;
			_messageRepository = messageRepository;
			_vorgangserkennungService = vorgangserkennungService;
			_workload = new ConcurrentStack<TicketItemKey>();
		}

		private void InternalPush(TicketItemKey[] ticketKeys)
		{
			// Except also drops duplicates within ticketKeys itself, so each key is pushed once.
			var newKeys = ticketKeys.Except(_workload).ToArray();

			if (newKeys.Any())
			{
				_workload.PushRange(newKeys);
			}
		}

		private void RefreshCurrentWorkload()
		{
			var existingMessages = _messageRepository.GetAusstehendeNachrichtenFuerVorgangserkennung();
			InternalPush(existingMessages.ToArray());
		}

		public bool IsVorgangserkennungEnabled()
		{
			return _settingsRepository.IsVorgangserkennungEnabled();
		}

		public async Task ErkenneVorgaengeFromWorkloadAsync()
		{
			// An idle or empty worker returns here, before any start or end message is published.
			if (_isBusy || _workload.IsEmpty)
			{
				return;
			}

			// The second check under the lock stops two callers that both passed the unlocked
			// check from running at once.
			lock (_vorgangsErkennungLocker)
			{
				if (_isBusy)
				{
					return;
				}

				_isBusy = true;
			}

			try
			{
				var erkannteVorgange = new HashSet<TicketItemKey>();

				_publisher.Publish(new VorgangserkennungStarted());

				while (_workload.Any())
				{
					// Pops at most 50 keys per round, so 120 queued keys are taken in rounds of
					// 50, 50 and 20.
					var currentItems = new TicketItemKey[50];
					if (_workload.TryPopRange(currentItems) < 0)
					{
						continue;
					}

					var nonDirtyTicketItems = currentItems
						.Where(ticketItemKey => !ticketItemKey.IsNullOrNew())
						.ToList();

					var itemsFromService =
						await _vorgangserkennungService.AssociateVorgaengeAsync(nonDirtyTicketItems)
							.ConfigureAwait(true);

					// The HashSet keeps an item returned by more than one batch only once.
					itemsFromService.ForEach(item =>
					{
						erkannteVorgange.Add(item);
					});
				}

				if (erkannteVorgange.Any())
				{
					_publisher.Publish(new VorgaengeErkanntMessage(erkannteVorgange));
				}
			}
			finally
			{
				// Runs on both success and failure, so an end message always follows the start
				// message and the worker can run again.
				_isBusy = false;
				_publisher.Publish(new VorgangserkennungEnded());
			}
		}

		public async Task InitializeAsync()
		{
			await Task.Run(RefreshCurrentWorkload).ConfigureAwait(true);
		}

		public void Push(ISet<TicketKey> ticketKeys)
		{
			if (ticketKeys.Count == 0)
			{
				return;
			}

			var messageKeys = _messageRepository.GetAusstehendeNachrichtenFuerVorgangserkennung(ticketKeys).ToArray();
			InternalPush(messageKeys);
		}
	}
}
