using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CYLATRO.Domain.Base.Collections
{
    /// <summary>
    /// Delegiert Aufrufe an eine enthaltene Liste und verfolgt Änderungen an den enthaltenen Objekten.
    /// </summary>
    /// <typeparam name="TList">Typ der Liste</typeparam>
    /// <typeparam name="T">Typ der Objekte in der Liste</typeparam>
    public class ChangeTrackingListDecorator<TList, T> : ListDecorator<TList, T>, IChangeTrackingList<T>, IHookableObject
        where TList : IList<T>
    {
        /// <summary>
        /// Absence from the status map means an entry is unchanged. Each entry holds one status at
        /// a time, and the last write wins.
        /// </summary>
        private enum ItemStatus
        {
            ItemAdded,
            ItemDeleted,
            ItemModified
        }

        /// <summary>
        /// Keyed by T's own equality, so two equal entries share one status. Nothing shown here
        /// clears the map, so IsDirty stays true after the first tracked change.
        /// </summary>
        private readonly Dictionary<T, ItemStatus> _statuses;
        private bool _hooksEnabled = true;

        /// <summary>
        /// Erzeugt eine Instanz der Liste.
        /// </summary>
        /// <param name="list">Zu nutzende Delegierungsliste</param>
        public ChangeTrackingListDecorator(TList list)
            : base(list)
        {
            // The capacity is at least 50. A list of 10 starts at 50, and a list of 200 starts at
            // 200.
            _statuses = new Dictionary<T, ItemStatus>(Math.Max(list.Count, 50));
            // Entries present at construction get no status. They are only subscribed so that
            // later property changes mark them modified.
            foreach (var item in this)
            {
                ConnectPropertyChanged(item);
            }
        }

        /// <summary>
        /// Prüft, ob Änderungen vorliegen, die noch nicht persistiert worden sind.
        /// </summary>
        public bool IsDirty => _statuses.Any();

        /// <summary>
        /// Enumeriert die Einträge mit dem Status <see cref="ItemStatus.ItemAdded"/>
        /// </summary>
        /// <returns>Auflistung der betreffenden Einträge</returns>
        public IEnumerable<T> GetAddedItems()
        {
            return GetItemsByStatus(ItemStatus.ItemAdded);
        }

        /// <summary>
        /// Enumeriert die Einträge mit dem Status <see cref="ItemStatus.ItemDeleted"/>
        /// </summary>
        /// <returns>Auflistung der betreffenden Einträge</returns>
        public IEnumerable<T> GetDeletedItems()
        {
            return GetItemsByStatus(ItemStatus.ItemDeleted);
        }

        /// <summary>
        /// Enumeriert die Einträge mit dem Status <see cref="ItemStatus.ItemModified"/>
        /// </summary>
        /// <returns>Auflistung der betreffenden Einträge</returns>
        public IEnumerable<T> GetModifiedItems()
        {
            return GetItemsByStatus(ItemStatus.ItemModified);
        }        

        /// <summary>
        /// Awendet das Lösch-Tracking auf einen Eintrag an.
        /// </summary>
        /// <param name="item">Gelöschtes Objekt</param>
        protected virtual void OnItemDeleted(T item)
        {
        }

        /// <summary>
        /// Awendet das Hinzufügungs-Tracking auf einen Eintrag an.
        /// </summary>
        /// <param name="item">Hinzugefügtes Objekt</param>
        protected virtual void OnItemAdded(T item)
        {
        }

        /// <summary>
        /// Awendet das Veränderungs-Tracking auf einen Eintrag an.
        /// </summary>
        /// <param name="item">Geändertes Objekt</param>
        protected virtual void OnItemModified(T item)
        {
        }

        /// <inheritdoc />
        protected override void ClearItems()
        {
            // With hooks off, entries are only unsubscribed. No status is recorded and no Reset is
            // raised.
            if (_hooksEnabled)
            {
                foreach (var item in this)
                {
                    DisconnectPropertyChanged(item);
                    // As in RemoveItem, an entry still marked added is dropped; any other becomes
                    // deleted.
                    MarkRemoved(item);
                    OnItemDeleted(item);
                }
                // Clearing runs after the loop because the loop enumerates this list.
                base.ClearItems();
                OnCollectionChanged(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Reset));
            }
            else
            {
                foreach (var item in this)
                {
                    DisconnectPropertyChanged(item);
                }
                base.ClearItems();
            }
        }

        /// <inheritdoc />
        protected override void InsertItem(int index, T item)
        {
            // The base insert runs first, so an insert that throws leaves no subscription and no
            // status.
            base.InsertItem(index, item);
            ConnectPropertyChanged(item);
            if (_hooksEnabled)
            {
                // An entry removed and then inserted again goes from deleted to added.
                _statuses[item] = ItemStatus.ItemAdded;
                OnItemAdded(item);
                OnCollectionChanged(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Add, new[] { item }));
            }
        }

        /// <inheritdoc />
        protected override void RemoveItem(int index)
        {
            // The entry is read before removal, because the index only refers to it until then.
            var item = this[index];
            DisconnectPropertyChanged(item);
            base.RemoveItem(index);

            if (_hooksEnabled)
            {
                MarkRemoved(item);
                OnItemDeleted(item);
                OnCollectionChanged(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Remove, new[] { item }));
            }
        }

        /// <inheritdoc />
        protected override void SetItem(int index, T item)
        {
            // Replacing is removing the old entry and adding the new one.
            var oldItem = this[index];
            DisconnectPropertyChanged(oldItem);
            base.SetItem(index, item);
            ConnectPropertyChanged(item);
            if (_hooksEnabled && !EqualityComparer<T>.Default.Equals(oldItem, item))
            {
                MarkRemoved(oldItem);
                OnItemDeleted(oldItem);
                _statuses[item] = ItemStatus.ItemAdded;
                OnItemAdded(item);
            }
        }

        /// <summary>
        /// An entry added and then removed cancels out and is reported as neither. Any other
        /// entry, including a modified one, becomes deleted.
        /// </summary>
        private void MarkRemoved(T item)
        {
            if (_statuses.TryGetValue(item, out var savedStatus) && savedStatus == ItemStatus.ItemAdded)
                _statuses.Remove(item);
            else
                _statuses[item] = ItemStatus.ItemDeleted;
        }

        private void ConnectPropertyChanged(T item)
        {
            if (item is INotifyPropertyChanged changed)
            {
                // Removing first keeps one subscription however often an entry is connected.
                // Removing a handler that is not attached does nothing.
                changed.PropertyChanged -= ItemChanged; //prevent multiple registrations
                changed.PropertyChanged += ItemChanged;
            }
        }

        private void DisconnectPropertyChanged(T item)
        {
            if (item is INotifyPropertyChanged changed)
            {
                changed.PropertyChanged -= ItemChanged;
            }
        }

        /// <summary>
        /// Awendet das Veränderungs-Tracking auf einen Eintrag an.
        /// </summary>
        /// <param name="sender">Geändertes Objekt</param>
        /// <param name="e">Ereignisdaten</param>
        protected virtual void ItemChanged(object sender, PropertyChangedEventArgs e)
        {
            // An existing added or deleted status is kept, so a new entry still reports as added
            // after edits. This runs whether hooks are enabled or not.
            if (!_statuses.ContainsKey((T)sender))
            {
                _statuses[(T)sender] = ItemStatus.ItemModified;
            }
            OnItemModified((T)sender);
        }

        private IEnumerable<T> GetItemsByStatus(ItemStatus status)
        {
            // Lazy. The map is read on enumeration, and changing the list during enumeration makes
            // the dictionary throw InvalidOperationException.
            return _statuses.Where(kvp => kvp.Value == status).Select(kvp => kvp.Key);
        }

        /// <summary>
        /// Tritt auf, wenn sich die Liste ändert (da Add, Remove, etc... aufgerufen werden). 
        /// </summary>
        public event System.Collections.Specialized.NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Löst das CollectionChanged-Event aus.
        /// </summary>
        /// <param name="e">Parameter des Events</param>
        protected virtual void OnCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            CollectionChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Aktiviert die Datensatz-Hooks.
        /// </summary>
        public void EnableHooks()
        {
            _hooksEnabled = true;
        }

        /// <summary>
        /// Deaktiviert die Datensatz-Hooks.
        /// </summary>
        public void DisableHooks()
        {
            // While disabled, list changes go untracked, but property changes on contained entries
            // still mark them modified.
            _hooksEnabled = false;
        }
    }

    /// <summary>
    /// Delegiert Aufrufe an eine enthaltene Liste und verfolgt Änderungen an den enthaltenen Objekten.
    /// </summary>
    /// <typeparam name="T">Typ der Objekte in der Liste</typeparam>
    public class ChangeTrackingListDecorator<T> : ChangeTrackingListDecorator<IList<T>, T>
    {
        /// <summary>
        /// Erzeugt eine Instanz der Liste.
        /// </summary>
        /// <param name="list">Zu nutzende Delegierungsliste</param>
        public ChangeTrackingListDecorator(IList<T> list)
            : base(list)
        {
        }
    }

    /// <summary>
    /// Bietet statische Methoden für <see cref="ChangeTrackingListDecorator{T}"/>
    /// </summary>
    public static class ChangeTrackingListDecorator
    {
        /// <summary>
        /// Durchsucht die Dekorationskette nach einem Dekorator, der <see cref="IChangeTrackingList{T}"/> implementiert.
        /// </summary>
        /// <typeparam name="T">Typ der Objekte in der Liste</typeparam>
        /// <param name="list">Liste, auf der gesucht werden soll</param>
        /// <returns>Der gefundene Dekorator oder <c>null</c>, wenn keiner gefunden worden ist</returns>
        public static IChangeTrackingList<T> FindChangeTrackingDecorator<T>(IList<T> list)
        {
            // Walks from the outermost decorator inward and returns the first tracking list found.
            // It returns null for a null list or when none is found.
            while (list != null)
            {
                if (list is IChangeTrackingList<T> ctList)
                {
                    return ctList;
                }
                // A list that is not a decorator yields null and ends the walk.
                list = (list as IListDecorator<T>)?.DecoratedList;
            }
            return null;
        }
    }
}
