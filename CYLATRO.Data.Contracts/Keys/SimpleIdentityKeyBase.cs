using System.Collections.Generic;

namespace CYLATRO.Data.Contracts.Keys
{
    /// <summary>
    /// Base of the keys over one int identity column (kX). <c>new XKey()</c> is a new key (identifier 0);
    /// an identifier of zero or less names no stored row.
    /// </summary>
    public abstract class SimpleIdentityKeyBase<TKey> : IdentityKeyBase<TKey>, ISimpleIdentityKey
        where TKey : SimpleIdentityKeyBase<TKey>
    {
        protected SimpleIdentityKeyBase()
        {
        }

        protected SimpleIdentityKeyBase(int key)
        {
            Identifier = key;
        }

        /// <summary>
        /// The int identity of the row.
        /// </summary>
        public int Identifier { get; }

        public object GetIdentifier() => Identifier;

        public override bool IsNew() => Identifier <= 0;

        protected override IEnumerable<object> GetIdentityComponents()
        {
            yield return Identifier;
        }
    }
}
