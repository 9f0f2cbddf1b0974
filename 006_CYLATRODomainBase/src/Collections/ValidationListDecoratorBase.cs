using System;
using System.Collections.Generic;

namespace CYLATRO.Domain.Base.Collections
{
    /// <summary>
    /// Dekorator, der vor den Listenveränderungsmethoden ein Ereignis auslöst, das eine konzeptionelle Überprüfung der Liste ermöglicht.
    /// </summary>
    public class ValidationListDecoratorBase<TList, T> : ListDecorator<TList, T> where TList : IList<T>
    {
        /// <summary>
        /// Tritt zum Zeitpunkt der Validierung auf.
        /// </summary>
        public event EventHandler<EventArgs> Validation;

        /// <summary>
        /// Erzeugt eine Instanz des Dekorators.
        /// </summary>
        /// <param name="list">Zu dekorierende Liste</param>
        public ValidationListDecoratorBase(TList list)
            : base(list)
        {
        }

        /// <inheritdoc />
        protected override void InsertItem(int index, T item)
        {
            // The event is raised after the change, so handlers see the new state. If a handler
            // throws, the change stays applied.
            base.InsertItem(index, item);
            OnValidation();
        }

        /// <inheritdoc />
        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            OnValidation();
        }

        /// <inheritdoc />
        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnValidation();
        }

        /// <summary>
        /// Löst das <see cref="Validation"/>-Ereignis aus.
        /// </summary>
        protected virtual void OnValidation()
        {
            // Clear is not overridden, so clearing raises no Validation event.
            Validation?.Invoke(this, EventArgs.Empty);
        }
    }
}
