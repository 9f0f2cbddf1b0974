/*
 * Picks the persistence manager for a type: types assignable to IPersistNotifications get the
 * notifying manager, and all others get the no-op one, through the shared Instance.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace CYLATRO.Domain.Base.Persistence
{
    public class PersistenceManagerLocator
    {
        private PersistenceManagerLocator()
        {
        }

        public IPersistenceManager GetFor(Type type)
        {
            return !typeof(IPersistNotifications).IsAssignableFrom(type)
                ? DummyPersistenceManager.Instance
                : PersistNotificationManager.Instance;
        }

        public static readonly PersistenceManagerLocator Instance = new PersistenceManagerLocator();
    }
}
