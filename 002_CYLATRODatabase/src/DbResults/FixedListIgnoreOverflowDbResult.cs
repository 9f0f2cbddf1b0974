using System;
using System.Collections;

namespace CYLATRO.Database.DbResults
{
    /// <summary>
    /// Wrapper for an existing, typed List/array
    /// </summary>
    public class FixedListIgnoreOverflowDbResult : IDbResult
    {
        private readonly IList _wrappedList;
        private int _rowNumber;
        /// <inheritdoc />
        public Type Type
        {
            // Runtime type of the first element; throws on an empty list and on a null first
            // element.
            get { return _wrappedList[0].GetType(); }
        }
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="FixedListIgnoreOverflowDbResult"/> Klasse
        /// Initializes a new instance of the <see cref="FixedListIgnoreOverflowDbResult"/> class
        /// </summary>
        /// <param name="wrappedList">Zu wrappende Liste / List to wrap</param>
        public FixedListIgnoreOverflowDbResult(IList wrappedList)
        {
            _wrappedList = wrappedList;
        }
        public bool Add(out object item)
        {
            // Keeps counting past the end, so every row after the overflow also returns false
            // rather than wrapping around.
            _rowNumber++;

            var index = _rowNumber - 1;

            // ignore overflow
            if (index >= _wrappedList.Count)
            {
                item = null;
                return false;
            }

            item = _wrappedList[index];
            return true;
        }
    }
}
