/*
 * Yields a list's added, deleted, modified and unknown items; because T is covariant, a tracker of
 * a derived type can serve as a tracker of its base type.
 */
using System.Collections.Generic;

namespace CYLATRO.Database.ChangeTracking
{
    public interface IListChangeTracker<out T>
    {
        IEnumerable<T> GetAddedItems();
        IEnumerable<T> GetDeletedItems();
        IEnumerable<T> GetModifiedItems();
        IEnumerable<T> GetUnknownItems();
    }
}
