/*
 * Internal contract that reports an item's changed properties and whether it has pending changes,
 * and accepts changes for a non-generic batch of items.
 */
using System.Collections;
using System.Collections.Generic;
using CYLATRO.Domain.Base;

namespace CYLATRO.Database.ChangeTracking
{
    internal interface IChangeTracker
    {
        IEnumerable<IPropertyInfo> GetChangedProperties(object item);
        void AcceptChanged(IEnumerable items);
        bool HasPendingChanges(object item);
    }
}
