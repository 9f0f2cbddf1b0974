/*
 * Converts a foreign key by passing its referenced key to an inner converter created once per
 * instance; any value that is not a matching foreign key, including null, yields null.
 */
using System;
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Database.Converter
{
	/// <summary>
	/// Konvertiert TForeignKeys
	/// </summary>
	public sealed partial class ForeignKeyConverter<TKey, TKeyConverter> : IValueConverter
		where TKey : IdentityKeyBase<TKey>
		where TKeyConverter : IValueConverter
	{
		private readonly TKeyConverter _innerConverter;

		public ForeignKeyConverter()
		{
			// TKeyConverter needs a public parameterless constructor, or construction throws.
			_innerConverter = Activator.CreateInstance<TKeyConverter>();
		}

		public object Convert(object value)
		{
			if (!(value is IForeignKey<TKey> f)) return null;

			var k = _innerConverter;
			return k.Convert(f.Reference);
		}

	}
}
