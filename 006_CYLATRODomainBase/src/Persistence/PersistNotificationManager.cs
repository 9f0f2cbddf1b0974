/*
 * Forwards persistence lifecycle events to each item and tells CacheCheckRequest subscribers to
 * recheck caches after saves, after deletes and on ForceCacheCheck. Callers notify items before
 * and after an operation, for example OnSaving then OnSaved. Loads notify items but raise no cache
 * check. The constructor is private, so the shared Instance is the only object of this class.
 */
using System;
using System.Collections;

namespace CYLATRO.Domain.Base.Persistence
{
    public class PersistNotificationManager : IPersistenceManager
    {
        private PersistNotificationManager()
        {
        }

        protected virtual void OnCacheCheckRequest()
        {
            CacheCheckRequest?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler CacheCheckRequest;

        public void ForceCacheCheck()
        {
            OnCacheCheckRequest();
        }

        public void OnSaving(IEnumerable items, SavingEventArgs args)
        {
            // The foreach casts each element, so an item that does not implement
            // IPersistNotifications throws InvalidCastException.
            foreach (IPersistNotifications item in items)
                item.OnSaving(args);
        }

        public void OnSaved(IEnumerable items, SavedEventArgs args)
        {
            foreach (IPersistNotifications item in items)
                item.OnSaved(args);
            // Raised after the loop, once every item has been notified of the save.
            OnCacheCheckRequest();
        }

        public void OnDeleting(IEnumerable items)
        {
            foreach (IPersistNotifications item in items)
                item.OnDeleting();
        }

        public void OnDeleted(IEnumerable items)
        {
            foreach (IPersistNotifications item in items)
                item.OnDeleted();
            OnCacheCheckRequest();
        }

        public void OnLoading(IEnumerable items)
        {
            foreach (IPersistNotifications item in items)
                item.OnLoading();
        }

        public void OnLoaded(IEnumerable items)
        {
            foreach (IPersistNotifications item in items)
                item.OnLoaded();
        }

        public static readonly IPersistenceManager Instance = new PersistNotificationManager();
    }
}
