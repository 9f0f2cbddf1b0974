using CYLATRO.Shared.Converters;
using CYLATRO.Data.Contracts.Keys;
using System;

namespace CYLATRO.Database.Converter
{
	/// <summary>
	/// Basis-Implementierung für einen <see cref="IValueConverter"/> der mit <see cref="SimpleIdentityKeyBase{TKey}"/>-Objekten arbeitet.
	/// </summary>
	public abstract class KeyConverterBase<TKey> : KeyConverterBase<TKey, object>
		where TKey : SimpleIdentityKeyBase<TKey>, ISimpleIdentityKey, new()
	{
	}

	/// <summary>
	/// Basis-Implementierung für einen <see cref="IValueConverter"/> der mit <see cref="SimpleIdentityKeyBase{TKey}"/>-Objekten arbeitet.
	/// </summary>
	public abstract class KeyConverterBase<TKey, T> : ValueConverterBase<TKey, T>
		where TKey : IdentityKeyBase<TKey>, ISimpleIdentityKey, new()
	{
		protected override T Convert(TKey value)
		{
			// A null key and a null identifier both fall back to default(T).
			object v = ((ISimpleIdentityKey)value)?.GetIdentifier();
			if (v == null) v = default(T);

			// Throws InvalidCastException if the identifier's runtime type is not T; for T = int a
			// missing identifier returns 0.
			return (T)v;
		}
	}
}
