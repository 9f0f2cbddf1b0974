/*
 * Caches the loaded content of messages, notes and calls in three thread-safe dictionaries, so
 * each item is loaded at most once per key until Clear empties all three. The GetOrLoad methods
 * call the load function only on a miss. If two callers race on the same key, the first value
 * stored is returned to both. GetAlreadyLoadedMessageData only reads the message cache and never
 * loads.
 */
using System;
using System.Collections.Concurrent;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails
{
	internal sealed class LoadedTicketDataBag
	{
		private readonly ConcurrentDictionary<TicketItemKey, TicketdetailsNachrichtMitInhalt>
			_alreadyLoadedMessageData = new ConcurrentDictionary<TicketItemKey, TicketdetailsNachrichtMitInhalt>();

		private readonly ConcurrentDictionary<NotizKey, TicketdetailsNotizMitInhalt>
			_alreadyLoadedNotizData = new ConcurrentDictionary<NotizKey, TicketdetailsNotizMitInhalt>();

		private readonly ConcurrentDictionary<TelefonatKey, TicketdetailsTelefonatMitInhalt>
			_alreadyLoadedTelefonatData = new ConcurrentDictionary<TelefonatKey, TicketdetailsTelefonatMitInhalt>();

		public void Clear()
		{
			_alreadyLoadedMessageData.Clear();
			_alreadyLoadedNotizData.Clear();
			_alreadyLoadedTelefonatData.Clear();
		}

		public TicketdetailsTelefonatMitInhalt GetOrLoadTelefonatData(TelefonatKey telefonatKey, Func<TicketdetailsTelefonatMitInhalt> loadFunc)
		{
			// The load runs outside the dictionary, so concurrent callers that miss the same key
			// may each run loadFunc.
			if (!_alreadyLoadedTelefonatData.ContainsKey(telefonatKey))
			{
				var telefonat = loadFunc();
				// Example: threads A and B both miss key K and both load; A's TryAdd succeeds and
				// A returns its object, while B's TryAdd fails and B falls through to the indexer,
				// so both end up with A's object.
				if (_alreadyLoadedTelefonatData.TryAdd(telefonatKey, telefonat))
					return telefonat;
			}

			// Reached on a cache hit or after losing the race to store a value.
			return _alreadyLoadedTelefonatData[telefonatKey];
		}

		public TicketdetailsNotizMitInhalt GetOrLoadNotizData(NotizKey notizKey, Func<TicketdetailsNotizMitInhalt> loadFunc)
		{
			if (!_alreadyLoadedNotizData.ContainsKey(notizKey))
			{
				TicketdetailsNotizMitInhalt notiz = loadFunc();
				if (_alreadyLoadedNotizData.TryAdd(notizKey, notiz))
					return notiz;
			}

			return _alreadyLoadedNotizData[notizKey];
		}

		public TicketdetailsNachrichtMitInhalt GetOrLoadMessageData(TicketItemKey messageKey, Func<TicketdetailsNachrichtMitInhalt> loadFunc)
		{
			if (!_alreadyLoadedMessageData.ContainsKey(messageKey))
			{
				TicketdetailsNachrichtMitInhalt message = loadFunc();
				if (_alreadyLoadedMessageData.TryAdd(messageKey, message))
					return message;
			}

			return _alreadyLoadedMessageData[messageKey];
		}

		/// <summary>
		/// Returns null instead of loading when the message has not been cached yet.
		/// </summary>
		internal TicketdetailsNachrichtMitInhalt GetAlreadyLoadedMessageData(TicketItemKey messageKey)
		{
			if (!_alreadyLoadedMessageData.ContainsKey(messageKey))
				return null;

			return _alreadyLoadedMessageData[messageKey];
		}
	}
}
