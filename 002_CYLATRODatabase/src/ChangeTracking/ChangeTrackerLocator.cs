/*
 * Returns the change tracker for an entity type from a single shared instance: types implementing
 * IChangeTrackingObject get the object-based tracker, and every other type gets the dummy tracker.
 */
using System;
using System.Collections.Concurrent;
using CYLATRO.Domain.Base;

namespace CYLATRO.Database.ChangeTracking
{
    internal class ChangeTrackerLocator
    {
        private static readonly ChangeTrackerLocator instance = new ChangeTrackerLocator();

        private ChangeTrackerLocator()
        {
        }

        public static ChangeTrackerLocator Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The check is made on the type, not on an instance, so an interface, a base class or a
        /// derived type is accepted whenever IChangeTrackingObject is assignable from it.
        /// </summary>
        public IChangeTracker GetFor(Type type)
        {
            if (typeof(IChangeTrackingObject).IsAssignableFrom(type))
                return ChangeTrackingObjectChangeTracker.Instance;
            else
                return DummyChangeTracker.Instance;
        }
    }
}
