/*
 * Change tracker that tracks nothing. Every item counts as having pending changes, no individual
 * changed properties are reported, and accepting changes has no effect. A single shared instance
 * is exposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CYLATRO.Domain.Base;

namespace CYLATRO.Database.ChangeTracking
{
    internal class DummyChangeTracker : IChangeTracker
    {
        public static DummyChangeTracker Instance { get; } = new DummyChangeTracker();



        private DummyChangeTracker() { }



        #region IChangeTracker Members

        public void AcceptChanged(IEnumerable items)
        {
            //NOTE: Don't do anything. No changetracking
        }

        public bool HasPendingChanges(object item)
        {
            // Always true, so every item passes a pending-changes check whatever its state.
            return true;
        }


        public IEnumerable<IPropertyInfo> GetChangedProperties(object item)
        {
            return Array.Empty<IPropertyInfo>();
        }

        #endregion IChangeTracker Members
    }
}
