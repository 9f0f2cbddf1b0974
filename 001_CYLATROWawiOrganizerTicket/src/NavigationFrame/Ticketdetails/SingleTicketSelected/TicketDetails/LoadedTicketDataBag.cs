/*
 * Caches ticket details that have already been loaded, keyed separately for messages, notes and
 * phone calls in three concurrent dictionaries. Each GetOrLoad method checks its dictionary first
 * and calls the given loader only when the key is missing. Repeated requests for the same item
 * reuse the stored value until Clear empties all three caches.
 */
using System;
using System.Collections.Concurrent;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.TicketDetails;

internal sealed class LoadedTicketDataBag
{
    private readonly ConcurrentDictionary<TicketItemKey, TicketdetailsNachrichtMitInhalt> _alreadyLoadedMessageData = new();
    private readonly ConcurrentDictionary<NotizKey, TicketdetailsNotizMitInhalt> _alreadyLoadedNotizData = new();
    private readonly ConcurrentDictionary<TelefonatKey, TicketdetailsTelefonatMitInhalt> _alreadyLoadedTelefonatData = new();

    public TicketdetailsTelefonatMitInhalt GetOrLoadTelefonatData(
        TelefonatKey telefonatKey,
        Func<TicketdetailsTelefonatMitInhalt> loadFunc)
    {
        // The check and the add are separate steps, so two threads can both miss here and both run
        // the loader, but TryAdd keeps only the first result.
        if (!this._alreadyLoadedTelefonatData.ContainsKey(telefonatKey))
        {
            var loadedData = loadFunc();

            if (this._alreadyLoadedTelefonatData.TryAdd(telefonatKey, loadedData))
            {
                return loadedData;
            } 
        }

        // This is reached when the key was already cached or when another thread's TryAdd stored
        // its value first.
        return this._alreadyLoadedTelefonatData[telefonatKey];
    }

    public TicketdetailsNotizMitInhalt GetOrLoadNotizData(
        NotizKey notizKey,
        Func<TicketdetailsNotizMitInhalt> loadFunc)
    {
        if (!this._alreadyLoadedNotizData.ContainsKey(notizKey))
        {
            var loadedData = loadFunc();

            if (this._alreadyLoadedNotizData.TryAdd(notizKey, loadedData))
            {
                return loadedData;
            } 
        }

        return this._alreadyLoadedNotizData[notizKey];
    }

    public TicketdetailsNachrichtMitInhalt GetOrLoadMessageData(TicketItemKey messageKey, Func<TicketdetailsNachrichtMitInhalt> loadFunc)
    {
        if (!_alreadyLoadedMessageData.ContainsKey(messageKey))
        {
	        var loadedData = loadFunc();

	        if (_alreadyLoadedMessageData.TryAdd(messageKey, loadedData))
	        {
		        return loadedData;
	        }
        }

        return this._alreadyLoadedMessageData[messageKey];
    }

    /// <summary>
    /// Unlike GetOrLoadMessageData, this never loads and returns null when the message has not been
    /// cached yet.
    /// </summary>
    internal TicketdetailsNachrichtMitInhalt? GetAlreadyLoadedMessageData(TicketItemKey messageKey)
	{
		if (!_alreadyLoadedMessageData.ContainsKey(messageKey))
		{
			return null;
		}

		return this._alreadyLoadedMessageData[messageKey];
	}

    /// <summary>
    /// After this, every GetOrLoad call runs its loader again for any key.
    /// </summary>
    public void Clear()
    {
        this._alreadyLoadedMessageData.Clear();
        this._alreadyLoadedNotizData.Clear();
        this._alreadyLoadedTelefonatData.Clear();
    }
}
