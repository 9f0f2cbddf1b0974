/*
 * Caches already loaded message, note and phone call details, keyed by their item keys in three
 * thread-safe dictionaries. Callers supply a loader that runs only when the key is absent. Clear
 * empties all three, so later requests load afresh.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.TicketDetails
{
  internal sealed class LoadedTicketDataBag
  {
    private readonly ConcurrentDictionary<TicketItemKey, TicketdetailsNachrichtMitInhalt> _alreadyLoadedMessageData = new ConcurrentDictionary<TicketItemKey, TicketdetailsNachrichtMitInhalt>();
    private readonly ConcurrentDictionary<NotizKey, TicketdetailsNotizMitInhalt> _alreadyLoadedNotizData = new ConcurrentDictionary<NotizKey, TicketdetailsNotizMitInhalt>();
    private readonly ConcurrentDictionary<TelefonatKey, TicketdetailsTelefonatMitInhalt> _alreadyLoadedTelefonatData = new ConcurrentDictionary<TelefonatKey, TicketdetailsTelefonatMitInhalt>();

    public void Clear()
    {
      _alreadyLoadedMessageData.Clear();
      _alreadyLoadedNotizData.Clear();
      _alreadyLoadedTelefonatData.Clear();
    }

    public TicketdetailsTelefonatMitInhalt GetOrLoadTelefonatData(TelefonatKey telefonatKey, Func<TicketdetailsTelefonatMitInhalt> loadFunc)
    {
      // The loader runs outside any lock, so two threads missing the same key can both call it.
      // The first TryAdd wins, and the other thread falls through to return the stored value, so
      // both end up with the same instance.
      if (!_alreadyLoadedTelefonatData.ContainsKey(telefonatKey))
      {
        var loadData = loadFunc();
        if (_alreadyLoadedTelefonatData.TryAdd(telefonatKey, loadData))
          return loadData;
      }
      return _alreadyLoadedTelefonatData[telefonatKey];
    }

    public TicketdetailsNotizMitInhalt GetOrLoadNotizData(NotizKey notizKey, Func<TicketdetailsNotizMitInhalt> loadFunc)
    {
      if (!_alreadyLoadedNotizData.ContainsKey(notizKey))
      {
        var loadData = loadFunc();
        if (_alreadyLoadedNotizData.TryAdd(notizKey, loadData))
          return loadData;
      }
      return _alreadyLoadedNotizData[notizKey];
    }

    public TicketdetailsNachrichtMitInhalt GetOrLoadMessageData(TicketItemKey messageKey, Func<TicketdetailsNachrichtMitInhalt> loadFunc)
    {
      if (!_alreadyLoadedMessageData.ContainsKey(messageKey))
      {
        var loadData = loadFunc();
        if (_alreadyLoadedMessageData.TryAdd(messageKey, loadData))
          return loadData;
      }
      return _alreadyLoadedMessageData[messageKey];
    }

    /// <summary>
    /// Read-only lookup that returns null for a key not yet loaded and never invokes a loader.
    /// </summary>
    internal TicketdetailsNachrichtMitInhalt GetAlreadyLoadedMessageData(TicketItemKey messageKey)
    {
      if (!_alreadyLoadedMessageData.ContainsKey(messageKey))
        return null;
      return _alreadyLoadedMessageData[messageKey];
    }
  }
}
