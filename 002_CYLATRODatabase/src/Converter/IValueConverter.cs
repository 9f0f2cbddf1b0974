using System;

namespace CYLATRO.Database.Converter
{
	/// <summary>
	/// Interface für Wert-Konverter
	/// </summary>
	public interface IValueConverter
	{
		/// <summary>
		/// Konvertiert einen Wert
		/// </summary>
		object Convert(object value);

		/// <summary>
		/// Konvertiert einen Wert rückwärts
		/// </summary>
		object ConvertBack(object value);
	}

	/// <summary>
	/// Interface für Wert-Konverter mit bekanntem Typ
	/// </summary>
	public interface IValueConverterGeneric : IValueConverter
	{
		/// <summary>
		/// Ermittelt den Typen eines zu konvertierenden Objektes (oder Value)
		/// </summary>
		Type Type { get; set; }
	}
}
