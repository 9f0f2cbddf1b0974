using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace CYLATRO.Domain.Base.Collections
{
    /// <summary>
    /// Basisklasse für einfache Listen-Dekoratoren. 
    /// </summary>
    /// <typeparam name="TList">Typ der enthaltenen Liste</typeparam>
    /// <typeparam name="T">Objekttyp in der Liste</typeparam>
    public class ListDecorator<TList, T> : Collection<T>, IListDecorator<TList, T>, IListDecorator<T>, IListDecorator where TList : IList<T>
    {
        /// <summary>
        /// Erzeugt eine Instanz des Dekorators.
        /// </summary>
        /// <param name="list">Zu dekorierende Liste</param>
        public ListDecorator(TList list)
            : base(list)
        {
            // Collection<T> wraps the given list without copying it, so every change lands in that
            // list.
            DecoratedList = list;
        }

        /// <inheritdoc />
        public TList DecoratedList { get; }

        IList<T> IListDecorator<T>.DecoratedList => DecoratedList;

        /// <summary>
        /// Throws InvalidCastException if TList does not also implement the non-generic IList.
        /// </summary>
        IList IListDecorator.DecoratedList => (IList)DecoratedList;
    }
}
