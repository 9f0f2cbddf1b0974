/*
 * A no-op IPersistenceManager: every lifecycle callback ignores its items, so types without
 * persistence notifications can be handled through the same interface as notifying ones. The
 * constructor is private, so the shared Instance is the only object of this class.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;

namespace CYLATRO.Domain.Base.Persistence
{
    [ExcludeFromCodeCoverage]
    public class DummyPersistenceManager : IPersistenceManager
    {
        private DummyPersistenceManager()
        {
        }

        protected virtual void OnInvalidateCacheRequest()
        {
            CacheCheckRequest?.Invoke(this, EventArgs.Empty);
        }

        public void OnSaving(IEnumerable items, SavingEventArgs args)
        {
        }

        public void OnSaved(IEnumerable items, SavedEventArgs args)
        {
        }

        public void OnDeleting(IEnumerable items)
        {
        }

        public void OnDeleted(IEnumerable items)
        {
        }

        public void OnLoading(IEnumerable items)
        {
        }

        public void OnLoaded(IEnumerable items)
        {
        }

        public event EventHandler CacheCheckRequest;

        /// <summary>
        /// Unlike the notifying manager, nothing subscribed to CacheCheckRequest is told here.
        /// </summary>
        public void ForceCacheCheck()
        {
        }

        public static readonly IPersistenceManager Instance = new DummyPersistenceManager();
    }
}
