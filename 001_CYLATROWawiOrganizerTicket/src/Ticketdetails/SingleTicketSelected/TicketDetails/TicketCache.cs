/*
 * Caches loaded content of phone calls, notes and messages in one MemoryCache. Each entry sits
 * under its kind's prefix plus the item's Identifier. Each GetOrLoad method calls its loader only
 * when the key is missing, adds the result and returns it. Dispose releases the underlying cache.
 */
using System;

using System.ComponentModel;
using System.Runtime.Caching;

using CYLATRO.Data.Contracts.Keys.Ticketsystem;

using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails
{
	[Localizable(false)]
	internal sealed class TicketCache : IDisposable
	{
		/// <summary>
		/// An entry is removed after two minutes without access, and each access restarts the two
		/// minutes.
		/// </summary>
		private readonly CacheItemPolicy _dataCacheItemPolicy = new()
		{
			SlidingExpiration = TimeSpan.FromMinutes(2)
		};

		private readonly MemoryCache DataCache = new("TicketDataCache");

		private const string TelefonatPrefix = "Telefonat";
		private const string NotizPrefix     = "Notiz";
		private const string MessagePrefix   = "Message";

		public TicketdetailsTelefonatMitInhalt GetOrLoadTelefonatData(TelefonatKey          telefonatKey,
		                                                              Func<TicketdetailsTelefonatMitInhalt> loadFunc)
		{
			// The prefix keeps kinds apart in the shared cache: a call and a note with Identifier
			// 7 get Telefonat7 and Notiz7.
			var key = $"{TelefonatPrefix}{telefonatKey.Identifier}";
			if (!DataCache.Contains(key))
			{
				var data = loadFunc();
				// Add returns false if the key was stored in the meantime; the method then falls
				// through and returns the stored entry instead of the freshly loaded data.
				if (DataCache.Add(new CacheItem(key, data), _dataCacheItemPolicy))
				{
					return data;
				}
			}

			return (TicketdetailsTelefonatMitInhalt) DataCache.Get(key)!;
		}

		public TicketdetailsNotizMitInhalt GetOrLoadNotizData(NotizKey             notizKey,
		                                                      Func<TicketdetailsNotizMitInhalt> loadFunc)
		{
			var key = $"{NotizPrefix}{notizKey.Identifier}";
			if (!DataCache.Contains(key))
			{
				var data = loadFunc();
				if (DataCache.Add(new CacheItem(key, data), _dataCacheItemPolicy))
				{
					return data;
				}
			}

			return (TicketdetailsNotizMitInhalt) DataCache.Get(key)!;
		}

		public TicketdetailsNachrichtMitInhalt GetOrLoadMessageData(TicketItemKey                 messageKey,
		                                                            Func<TicketdetailsNachrichtMitInhalt> loadFunc)
		{
			var key = $"{MessagePrefix}{messageKey.Identifier}";
			if (!DataCache.Contains(key))
			{
				var data = loadFunc();
				if (DataCache.Add(new CacheItem(key, data), _dataCacheItemPolicy))
				{
					return data;
				}
			}

			return (TicketdetailsNachrichtMitInhalt) DataCache.Get(key)!;
		}


		public void Dispose()
		{
			DataCache.Dispose();
		}
	}
}
