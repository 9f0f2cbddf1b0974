using System;
using System.Collections.Generic;
using System.Linq;

namespace CYLATRO.Data.Contracts.Keys
{
    /// <summary>
    /// Base of every key: a value object compared by its type and identity components,
    /// so two key objects naming the same row are equal (==, Equals, GetHashCode).
    /// </summary>
    public abstract class IdentityKeyBase<TKey> : IEquatable<TKey>
        where TKey : IdentityKeyBase<TKey>
    {
        /// <summary>
        /// The values that make up the identity of the key, in a fixed order.
        /// </summary>
        protected abstract IEnumerable<object> GetIdentityComponents();

        /// <summary>
        /// True while the key names no stored row yet.
        /// </summary>
        public abstract bool IsNew();

        /// <summary>
        /// True for a key that names a stored row.
        /// </summary>
        public bool IsExisting => !IsNew();

        public bool Equals(TKey other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(this, other)) return true;
            return GetType() == other.GetType() && GetIdentityComponents().SequenceEqual(other.GetIdentityComponents());
        }

        public override bool Equals(object obj) => obj is TKey other && Equals(other);

        public override int GetHashCode()
        {
            var hash = new HashCode();
            hash.Add(GetType());
            foreach (var component in GetIdentityComponents())
                hash.Add(component);
            return hash.ToHashCode();
        }

        public override string ToString() => $"{GetType().Name}({string.Join(", ", GetIdentityComponents())})";

        public static bool operator ==(IdentityKeyBase<TKey> left, IdentityKeyBase<TKey> right)
        {
            if (ReferenceEquals(left, right)) return true;
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null)) return false;
            return left.Equals(right);
        }

        public static bool operator !=(IdentityKeyBase<TKey> left, IdentityKeyBase<TKey> right) => !(left == right);
    }
}
