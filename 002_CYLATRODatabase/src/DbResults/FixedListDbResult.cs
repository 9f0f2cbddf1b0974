using System;
using System.Collections;

namespace CYLATRO.Database.DbResults
{
    /// <summary>
    /// Wrapper for an existing, typed List/array
    /// </summary>
    public class FixedListDbResult : IDbResult
    {
        /// <summary>
        /// Row count handed out so far; the next row maps to index _rowNumber - 1, so row 1 gets
        /// element 0.
        /// </summary>
        private readonly IList _wrappedList;
        private int _rowNumber;
        /// <inheritdoc />
        public Type Type
        {
            // Takes the runtime type of the first element, so an empty list throws here and a null
            // first element gives a NullReferenceException.
            get { return _wrappedList[0].GetType(); }
        }
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="FixedListDbResult"/> Klasse
        /// Initializes a new instance of the <see cref="FixedListDbResult"/> class
        /// </summary>
        /// <param name="wrappedList">Zu wrappende Liste / List to wrap</param>
        public FixedListDbResult(IList wrappedList)
        {
            _wrappedList = wrappedList;
        }
        public bool Add(out object item)
        {
            // Incremented before the bounds check, so once the list is exhausted every later call
            // also lands past the end.
            _rowNumber++;

            var index = _rowNumber - 1;

            // when receiving more results than we have room for, we can not simply ignore the overflow because
            // we would need to be able to add results later, which is not supported with a fixed list (use GrowingListDbResult instead)
            if (index >= _wrappedList.Count)
            {
                throw new InvalidOperationException(string.Format("Die Abfrage lieferte zu viele Ergebnisse zurück - es wurden nur {0} Ergebnisse erwartet", _wrappedList.Count));
            }

            // Hands out the existing element for the caller to fill; the list itself is never
            // modified or replaced.
            item = _wrappedList[index];
            return true;
        }
    }
}
