using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CYLATRO.Domain.Base.Collections
{
    /// <summary>
    /// Delegiert Aufrufe an eine enthaltene <see cref="IList{T}"/> und überprüft die in der Liste enthaltenen Objekte per <see cref="CheckConstraintRequired"/> und <see cref="CheckConstraint"/> auf Constraintverletzungen.
    /// </summary>
    /// <typeparam name="TList">Typ der umschlossenen Liste</typeparam>
    /// <typeparam name="T">Typ der Objekte in der Liste</typeparam>
    public abstract class ConstraintListBase<TList, T> : ListDecorator<TList, T> where TList : IList<T> where T : IInterceptablePropertyChanged
    {
        /// <summary>
        /// Erzeugt eine neue Instanz der Liste.
        /// </summary>
        /// <param name="proxyList">Die gekapselte Liste</param>
        protected ConstraintListBase(TList proxyList)
            : base(proxyList)
        {
            // Entries present at construction are not checked against each other, only subscribed.
            foreach (var item in this)
            {
                ConnectItem(item);
            }
        }

        /// <summary>
        /// Erzeugt mit Hilfe von <paramref name="fIndexedFactory" /> bis zu 100 Versuche Objekte hinzuzufügen, bis keine <see cref="ConstraintException"/> mehr geworfen wird.
        /// </summary>
        /// <param name="constraintsList">Zu manipulierende Constraints-Liste</param>
        /// <param name="fIndexedFactory">Erzeugt ein einzufügendes Objekt</param>
        /// <exception cref="Exception">Wenn nach 100 Versuchen keine Constraint-freies Element erzeugt wird, wird eine <see cref="Exception" /> geworfen.</exception>
        public static void AddIndexed(IList<T> constraintsList, Func<int, T> fIndexedFactory)
        {
            // Tries indices 1 to 100, as documented.
            for (int index = 1; index <= 100; index++)
            {
                try
                {
                    // Only a ConstraintException moves on to the next index; any other exception
                    // from the factory or Add propagates. Retrying relies on the list's Add
                    // throwing ConstraintException on a clash.
                    constraintsList.Add(fIndexedFactory(index));
                    return;
                }
                catch (ConstraintException)
                {
                    //Nimm nächsten Index
                }
            }
            throw new Exception("AddIndexed failed");
        }

        /// <summary>
        /// Erzeugt  mit Hilfe von <paramref name="factory" /> bis zu 100 Versuche Objekte hinzuzufügen, bis keine <see cref="ConstraintException"/> mehr geworfen wird.
        /// </summary>
        /// <param name="factory">Erzeugt einzufügendes Objekt</param>
        /// <returns>Das erstellte Objekt oder <c>null</c>, wenn keines erstellt werden konnte bzw. die Factory <c>null</c> zurückgegeben hat</returns>
        /// <remarks>Es wurden bewusst keine Exceptions geworfen, um das Konzept dazu zu ändern, wie man mit <see cref="ConstraintListBase{TList,T}" /> umgeht</remarks>
        public T Create(Func<int, T> factory)
        {
            // Indices 1 to 100. Evaluation is lazy, so the factory is not called again after the
            // first candidate that passes. The candidate is not added here, and default is
            // returned when none passes.
            return Enumerable.Range(1, 100).Select(factory).FirstOrDefault(TryCheckConstraint);
        }

        /// <summary>
        /// Erzeugt  mit Hilfe von <paramref name="factory" /> bis zu 100 Versuche Objekte hinzuzufügen, bis keine <see cref="ConstraintException"/> mehr geworfen wird.
        /// </summary>
        /// <param name="factory">Erzeugt einzufügendes Objekt</param>
        /// <exception cref="Exception">Wenn nach 100 Versuchen keine Constraint-freies Element erzeugt wird, wird eine <see cref="Exception" /> geworfen.</exception>
        public void CreateAndAdd(Func<int, T> factory)
        {
            var item = Create(factory);
            // Null covers both outcomes: no candidate passed, or the factory returned null.
            if (item == null)
            {
                throw new Exception("AddIndexed failed");
            }
            // Add checks the item again through InsertItem.
            Add(item);
        }


        /// <inheritdoc />
        protected override void ClearItems()
        {
            // Unsubscribing happens before clearing because the loop needs the entries.
            foreach (var item in this)
            {
                DisconnectItem(item);
            }
            base.ClearItems();

        }

        /// <inheritdoc />
        protected override void InsertItem(int index, T item)
        {
            // The check comes before the insert, so a clash throws and leaves the list unchanged
            // and unsubscribed.
            CheckConstraint(item);
            base.InsertItem(index, item);
            ConnectItem(item);
        }

        /// <inheritdoc />
        protected override void RemoveItem(int index)
        {
            // Read before removal, because afterwards the index no longer points to it.
            var removeItem = this[index];
            base.RemoveItem(index);
            //Keep itemchanged callbacks for multiple items equal to the removed item;
            if (!Contains(removeItem))
            {
                DisconnectItem(removeItem);
            }
        }

        /// <inheritdoc />
        protected override void SetItem(int index, T item)
        {
            // The entry at index is still in the list during the check, so a clash with the entry
            // being replaced also rejects.
            var oldItem = this[index];
            CheckConstraint(item); //Einfach alle Einträge überprüfen, da noch nicht klar ist, was der neue Eintrag für die Liste bedeutet
            base.SetItem(index, item);
            if (!Contains(oldItem))
            {
                DisconnectItem(oldItem);
            }
            ConnectItem(item);
        }

        /// <summary>
        /// Wenn diese Methode <c>true</c> zurückgibt, wird die durch <see cref="CheckConstraint"/> vorgeschriebene Überprüfung durchgeführt. Ansonsten werden die Objekte nicht auf Constraintverletzungen überprüft.
        /// </summary>
        /// <param name="item1">zu überprüfendes Objekt</param>
        /// <param name="item2">zu überprüfendes Objekt</param>
        /// <returns><c>true</c>, um eine Überprüfung vorzunehmen, ansonsten <c>false</c></returns>
        protected virtual bool CheckConstraintRequired(T item1, T item2)
        {
            // Pairs that are the same instance or equal are skipped.
            return !ReferenceEquals(item1, item2) && !Equals(item1, item2);
        }

        /// <summary>
        /// Überprüft, ob Objekt <paramref name="item1"/> gegen Constraints verstößt, in Bezug auf <paramref name="item2"/>
        /// </summary>
        /// <param name="item1">zu überprüfendes Objekt</param>
        /// <param name="item2">zu überprüfendes Objekt</param>
        /// <returns><c>true</c>, wenn die Objekte in Ordnung sind, <c>false</c>, wenn sie gegen eine Constraints verstoßen</returns>
        protected abstract bool CheckConstraint(T item1, T item2);

        /// <summary>
        /// Überprüft, ob das Objekt <paramref name="item" /> Constraints verletzt.
        /// </summary>
        /// <param name="item">zu überprüfendes Objekt</param>
        /// <exception cref="ConstraintException">wenn Constraints verletzt werden</exception>
        protected virtual void CheckConstraint(T item)
        {
            if (!TryCheckConstraint(item))
            {
                throw new ConstraintException();
            }
        }

        /// <summary>
        /// Überprüft, ob das Objekt <paramref name="item" /> Constraints verletzt.
        /// </summary>
        /// <param name="item">zu überprüfendes Objekt</param>
        /// <returns><c>true</c>, wenn alles in Ordnung ist, sonst <c>false</c></returns>
        protected virtual bool TryCheckConstraint(T item)
        {
            // True when no existing entry clashes with the item. An empty list always passes.
            return !this.Any(item1 => CheckConstraintRequired(item1, item) && !CheckConstraint(item1, item));
        }

        private void ConnectItem(T item)
        {
            // Keeps at most one subscription per instance, even when the same instance is in the
            // list twice.
            DisconnectItem(item); //prevent multiple registration
            item.InterceptablePropertyChanged += ItemOnInterceptablePropertyChanged;
        }

        private void DisconnectItem(T item)
        {
            item.InterceptablePropertyChanged -= ItemOnInterceptablePropertyChanged;
        }

        private void ItemOnInterceptablePropertyChanged(object sender, InterceptablePropertyChangedEventArgs args)
        {
            var item = (T)sender;
            // The changed entry is checked against every other entry. Revert is set when any of
            // them clashes, and this replaces whatever Revert held before.
            args.Revert = this.Any(item2 => CheckConstraintRequired(item, item2) && !CheckConstraint(item, item2));
        }
    }
}
