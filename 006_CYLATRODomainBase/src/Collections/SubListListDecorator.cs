using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CYLATRO.Domain.Base.Collections
{
    /// <summary>
    /// Delegiert Aufrufe an eine enthaltene <see cref="IList{T}"/> und filtert Objekte raus, die vom Filter nicht zugelassen werden.
    /// </summary>
    public class SubListListDecorator<TList, T> : IList<T>, IListDecorator<TList, T>, IListDecorator<T>, IListDecorator where TList : IList<T>
    {
        /// <summary>
        /// Applied on every read and never cached, so Count, the indexer and IndexOf each walk the
        /// whole decorated list.
        /// </summary>
        private readonly Predicate<T> _filter;

        /// <summary>
        /// Erstellt eine neue Instanz.
        /// </summary>
        /// <param name="list">Ursprungsliste</param>
        /// <param name="filter">Filter zum Zulassen von Elementen</param>
        public SubListListDecorator(TList list, Predicate<T> filter)
        {
            _filter = filter;
            DecoratedList = list;
        }

        /// <inheritdoc />
        public TList DecoratedList { get; }

        IList<T> IListDecorator<T>.DecoratedList => DecoratedList;

        IList IListDecorator.DecoratedList => (IList)DecoratedList;

        /// <inheritdoc />
        public void Add(T item)
        {
            // Not filtered. An item the filter rejects is stored in the decorated list but stays
            // invisible here.
            DecoratedList.Add(item);
        }

        /// <inheritdoc />
        public void Clear()
        {
            // Clears the whole decorated list, including entries the filter hides.
            DecoratedList.Clear();
        }

        /// <inheritdoc />
        public bool Contains(T item)
        {
            return _filter(item) && DecoratedList.Contains(item);
        }

        /// <inheritdoc />
        public void CopyTo(T[] array, int arrayIndex)
        {
            var i = 0;
            foreach (var item in this)
            {
                array[arrayIndex + i] = item;
                i++;
            }
        }

        /// <inheritdoc />
        public bool Remove(T item)
        {
            // Works on the decorated list, so it can also remove an entry hidden by the filter.
            return DecoratedList.Remove(item);

        }

        /// <inheritdoc />
        public int Count
        {
            get { return DecoratedList.Count(item => _filter(item)); }
        }

        /// <inheritdoc />
        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <inheritdoc />
        public IEnumerator<T> GetEnumerator()
        {
            return DecoratedList.Where(item => _filter(item)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <inheritdoc />
        public int IndexOf(T item)
        {
            // Compares by equality, like Contains.
            if (!_filter(item))
                return -1;

            var i = 0;
            foreach (var item1 in this)
            {
                if (EqualityComparer<T>.Default.Equals(item, item1))
                    return i;
                i++;
            }
            return -1;
        }

        /// <inheritdoc />
        public void Insert(int index, T item)
        {
            // Only appending to the filtered view is allowed. A view of 3 entries accepts index 3
            // only.
            if (index != Count)
                throw new System.NotSupportedException();
            Add(item);
        }

        /// <inheritdoc />
        public void RemoveAt(int index)
        {
            // Removes the first entry equal to it in the decorated list.
            Remove(this[index]);
        }

        /// <inheritdoc />
        public T this[int index]
        {
            // An index past the end of the view makes First throw InvalidOperationException.
            // Walks the filtered sequence, not this list, as Skip on an IList would call this
            // indexer again.
            get { return DecoratedList.Where(item => _filter(item)).Skip(index).First(); }
            set { throw new System.NotSupportedException(); }
        }
    }
}
