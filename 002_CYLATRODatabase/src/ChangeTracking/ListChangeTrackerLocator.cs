/*
 * Sorts a list's items into added, deleted, modified and unknown. A list that tracks its own
 * changes is queried directly, and any other sequence is classified item by item from its key
 * values. For a plain sequence, the type mapping's identity or Tpk key columns decide: no such
 * columns means unknown, a non-null, non-zero value in any of them means modified, and anything
 * else means new. Deleted items come only from change-tracking lists, since a plain sequence holds
 * no removed items. A single shared locator creates a new tracker on each call.
 */
using CYLATRO.Domain.Base.Collections;
using CYLATRO.Database.Mapping;
using System.Linq;
using System.Collections.Generic;

namespace CYLATRO.Database.ChangeTracking
{
    internal class ListChangeTrackerLocator
    {
        private static readonly ListChangeTrackerLocator instance = new ListChangeTrackerLocator();

        private ListChangeTrackerLocator() { }



        public static ListChangeTrackerLocator Instance
        {
            get { return instance; }
        }



        /// <summary>
        /// Retrieves a change tracker for a list of items of type T
        /// </summary>
        public IListChangeTracker<T> GetFor<T>(IEnumerable<T> list)
        {
            var changeTrackList = list as IChangeTrackingList<T>;
            if (changeTrackList != null)
                return new ChangeTrackingListChangeTracker<T>(changeTrackList);

            return new SimpleListChangeTracker<T>(list);
        }


        #region private

        private class ChangeTrackingListChangeTracker<T> : IListChangeTracker<T>
        {
            private readonly IChangeTrackingList<T> _parent;

            public ChangeTrackingListChangeTracker(IChangeTrackingList<T> parent) { _parent = parent; }

            #region IListChangeTracker<T> Members

            public IEnumerable<T> GetAddedItems() { return _parent.GetAddedItems(); }
            public IEnumerable<T> GetDeletedItems() { return _parent.GetDeletedItems(); }
            public IEnumerable<T> GetModifiedItems() { return _parent.GetModifiedItems(); }
            /// <summary>
            /// The wrapped list is asked only for added, deleted and modified items, so this
            /// tracker never reports unknown ones.
            /// </summary>
            public IEnumerable<T> GetUnknownItems() { return Enumerable.Empty<T>(); }
            #endregion

        }

        private class SimpleListChangeTracker<T> : IListChangeTracker<T>
        {
            private readonly IEnumerable<T> _parent;
            private enum Status { New, Modified, Unknown }
            /// <summary>
            /// Only key columns with Identity or Tpk options, taken once per tracker from the
            /// mapping of T.
            /// </summary>
            private readonly ColumnMapping[] _identityColumns;

            public SimpleListChangeTracker(IEnumerable<T> parent)
            {
                _parent = parent;
                var typeMapping = TypeMappingLocator.Instance.GetFor<T>();

                _identityColumns = typeMapping.KeyColumns.Where(c =>
                                                                c.Column.KeyOptions == KeyOptions.Identity ||
                                                                c.Column.KeyOptions == KeyOptions.Tpk)
                                                         .ToArray();
            }



            private Status GetStatus(T item)
            {
                // Without such columns, new and existing items can't be told apart.
                if (_identityColumns.Length == 0)
                    return Status.Unknown;

                // Assumption: As soon as one identity column has a value, it is an existing item
                foreach (var keyInfo in _identityColumns)
                {
                    var val = keyInfo.Property.GetValue(item);

                    if (val != null)
                    {
                        // Only an int or long zero counts as unassigned and moves on to the next
                        // column; any other non-null value means existing. For example, key values
                        // 0 and 5 give Modified, while 0 and null give New.
                        if (val is int)
                        {
                            if ((int)val == 0)
                                continue;
                        }
                        else if (val is long)
                        {
                            var lval = (long)val;
                            if (lval == 0)
                                continue;
                        }

                        return Status.Modified;
                    }
                }

                return Status.New;
            }


            #region IListChangeTracker<T> Members

            /// <summary>
            /// These queries are lazy, so GetStatus reads the key properties again each time a
            /// result is enumerated.
            /// </summary>
            public IEnumerable<T> GetAddedItems() { return _parent.Where(i => GetStatus(i) == Status.New); }
            public IEnumerable<T> GetDeletedItems() { return Enumerable.Empty<T>(); }
            public IEnumerable<T> GetModifiedItems() { return _parent.Where(i => GetStatus(i) == Status.Modified); }
            public IEnumerable<T> GetUnknownItems() { return _parent.Where(i => GetStatus(i) == Status.Unknown); }

            #endregion
        }

        #endregion
    }
}
