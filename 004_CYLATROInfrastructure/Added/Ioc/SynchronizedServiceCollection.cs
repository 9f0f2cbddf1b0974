/*
 * Keeps service descriptors in a private list and wraps each member in a lock on the collection
 * object, so parallel Add, Insert and Remove calls never run into each other. Enumeration copies
 * the list under the lock and walks the copy. A loop therefore sees the state at its start, and
 * later changes neither show up in it nor break it.
 */
using System.Collections;
using Microsoft.Extensions.DependencyInjection;

namespace CYLATRO.Infrastructure.Ioc
{
    /// <summary>
    /// A service collection whose every access is locked on itself, for registrations made while
    /// modules configure in parallel.
    /// </summary>
    internal sealed class SynchronizedServiceCollection : IServiceCollection
    {
        private readonly List<ServiceDescriptor> _items = new List<ServiceDescriptor>();

        public ServiceDescriptor this[int index]
        {
            get { lock (this) return _items[index]; }
            set { lock (this) _items[index] = value; }
        }

        public int Count { get { lock (this) return _items.Count; } }

        /// <summary>
        /// Always writable; there is no switch to freeze the list.
        /// </summary>
        public bool IsReadOnly => false;

        public void Add(ServiceDescriptor item) { lock (this) _items.Add(item); }

        public void Clear() { lock (this) _items.Clear(); }

        public bool Contains(ServiceDescriptor item) { lock (this) return _items.Contains(item); }

        public void CopyTo(ServiceDescriptor[] array, int arrayIndex) { lock (this) _items.CopyTo(array, arrayIndex); }

        public int IndexOf(ServiceDescriptor item) { lock (this) return _items.IndexOf(item); }

        public void Insert(int index, ServiceDescriptor item) { lock (this) _items.Insert(index, item); }

        public bool Remove(ServiceDescriptor item) { lock (this) return _items.Remove(item); }

        public void RemoveAt(int index) { lock (this) _items.RemoveAt(index); }

        /// <summary>
        /// Enumerates a snapshot.
        /// </summary>
        public IEnumerator<ServiceDescriptor> GetEnumerator()
        {
            // The copy is made while the lock is held, and the lock is released before the caller
            // starts iterating.
            lock (this)
                return _items.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
