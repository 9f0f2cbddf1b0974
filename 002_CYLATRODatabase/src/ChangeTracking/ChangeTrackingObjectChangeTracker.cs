/*
 * Tracks changes by delegating to items that track their own state. Each item is cast to
 * IChangeTrackingObject, then asked whether it is dirty or which properties changed, or told to
 * mark itself clean. One shared instance is exposed, and an item that does not implement the
 * interface makes the cast throw.
 */
using System.Collections;
using System.Collections.Generic;
using CYLATRO.Domain.Base;

namespace CYLATRO.Database.ChangeTracking
{
    internal class ChangeTrackingObjectChangeTracker : IChangeTracker
    {
        private ChangeTrackingObjectChangeTracker() { }



        private static readonly ChangeTrackingObjectChangeTracker instance = new ChangeTrackingObjectChangeTracker();



        public static ChangeTrackingObjectChangeTracker Instance
        {
            get { return instance; }
        }



        #region IChangeTracker Members

        /// <summary>
        /// Items are cast one by one, so a non-tracking item stops the loop after earlier items
        /// have already been marked clean.
        /// </summary>
        public void AcceptChanged(IEnumerable items)
        {
            foreach (var item in items)
            {
                ((IChangeTrackingObject)item).MarkClean();
            }
        }



        public bool HasPendingChanges(object item)
        {
            return ((IChangeTrackingObject)item).IsDirty();
        }



        public IEnumerable<IPropertyInfo> GetChangedProperties(object item)
        {
            return ((IChangeTrackingObject)item).GetDirtyProperties();
        }

        #endregion
    }
}
