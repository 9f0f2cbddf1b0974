using System;
using System.Collections.Generic;

namespace CYLATRO.Database.DbResults
{
    /// <summary>
    /// Wraps an existing list and creates new items if more rows need to be added than the wrapped list contains
    /// </summary>
    /// <typeparam name="T">Items type</typeparam>
    public class GrowingListDbResult<T> : IDbResult where T : new()
    {
        private readonly IList<T> _wrappedList;
        private int _rowNumber;
        /// <inheritdoc />
        public Type Type
        {
            // Taken from the generic argument, so unlike the fixed-list wrappers this works on an
            // empty list.
            get { return typeof(T); }
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="GrowingListDbResult{T}"/> Klasse
        /// Initializes a new instance of the <see cref="GrowingListDbResult{T}"/> class
        /// </summary>
        /// <param name="wrappedList">Zu wrappende Liste / List to wrap</param>
        public GrowingListDbResult(IList<T> wrappedList)
        {
            _wrappedList = wrappedList;
        }

        /// <inheritdoc />
        public bool Add(out object item)
        {
            _rowNumber++;

            // Existing elements are reused in order first; only rows beyond the current count
            // create new items.
            if (_rowNumber <= _wrappedList.Count)
            {
                // reuse existing item
                item = _wrappedList[_rowNumber - 1];
                return true;
            }

            // add a new item
            T newItem = new T();
            _wrappedList.Add(newItem);

            item = newItem;
            return true;
        }
    }
}
