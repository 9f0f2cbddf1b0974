using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CYLATRO.Domain.Base.Collections
{
    /// <summary>
    /// Delegiert Aufrufe an eine enthaltene Liste und prüft, ob <see cref="Predicate{T}"/> mit der übergebenen Liste noch wahr ist.
    /// </summary>
    /// <typeparam name="TList">Typ der Liste</typeparam>
    /// <typeparam name="T">Typ der Objekte in der Liste</typeparam>
    public class InvariantListDecorator<TList, T> : ListDecorator<TList, T>
        where TList : IList<T>
    {
        /// <summary>
        /// Receives the prospective list, not the current one.
        /// </summary>
        private readonly Predicate<IList<T>> _invariante;
        private bool _disableInvariante;

        /// <summary>
        /// Erzeugt eine Instanz der Liste.
        /// </summary>
        /// <param name="list">Zu nutzende Delegierungsliste</param>
        /// <param name="invariante">Zu überprüfende Invariante</param>
        public InvariantListDecorator(TList list, Predicate<IList<T>> invariante)
            : base(list)
        {
            _invariante = invariante;
        }

        /// <summary>
        /// Überprüft die Invariante.
        /// </summary>
        /// <returns><c>true</c>, wenn die Invariante erfüllt ist</returns>
        public bool CheckInvariante()
        {
            return _invariante(this);
        }

        /// <summary>
        /// Führt eine Aktion ohne Überprüfung der Invariante aus.
        /// </summary>
        /// <param name="action">Auszuführende Aktion</param>
        public void ExecuteUnchecked(Action action)
        {
            _disableInvariante = true;
            // Finally resets the flag even when the action throws. The invariant is not rechecked
            // afterwards; CheckInvariante can be called for that.
            try
            {
                action();
            }
            finally
            {
                _disableInvariante = false;
            }
        }

        /// <inheritdoc />
        protected override void InsertItem(int index, T item)
        {
            if (!_disableInvariante)
            {
                // The predicate sees the candidate where it will stand.
                var testList = new List<T>(Count+1);
                testList.AddRange(this);
                testList.Insert(index, item);
                // Throwing before the base call leaves the list unchanged.
                if (!_invariante(testList))
                    throw new InvariantException("Invariant violated");
            }
            base.InsertItem(index, item);
        }

        /// <inheritdoc />
        protected override void SetItem(int index, T item)
        {
            if (!_disableInvariante)
            {
                var testList = new List<T>(Count + 1);
                testList.AddRange(this);
                // An invalid index throws ArgumentOutOfRangeException here, before the base call.
                testList[index] = item;
                if (!_invariante(testList))
                    throw new InvariantException("Invariant violated");
            }
            base.SetItem(index, item);
        }

        /// <inheritdoc />
        protected override void RemoveItem(int index)
        {
            if (!_disableInvariante)
            {
                var testList = new List<T>(Count + 1);
                testList.AddRange(this);
                testList.RemoveAt(index);
                if (!_invariante(testList))
                    throw new InvariantException("Invariant violated");
            }
            base.RemoveItem(index);
        }
    }

    /// <summary>
    /// Exception Type to indicate that an Invariant was violated
    /// </summary>
    [Serializable]
    class InvariantException : Exception
    {
        public InvariantException()
        {
        }

        public InvariantException(string message) : base(message)
        {
        }

        public InvariantException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected InvariantException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
