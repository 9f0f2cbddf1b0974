using System;
using CYLATRO.Shared.Converters;

namespace CYLATRO.Database.Converter
{
    /// <summary>
    /// Leerer Dummy-Konverter<br/>
    /// Blank dummy converter
    /// </summary>
    internal class DummyConverter : IValueConverter
    {
        /// <summary>
        /// Lese-Instanz<br/>
        /// Static reading instance
        /// </summary>
        public static readonly IValueConverter Instance = new DummyConverter();

        /// <summary>
        /// Private constructor, so only the shared Instance exists.
        /// </summary>
        private DummyConverter()
        {
        }

        /// <summary>
        /// Gibt den Inhalt ohne Veränderung zurück<br/>
        /// Returns the input value without changes
        /// </summary>
        /// <param name="value">Ausgangswert<br/>Input value</param>
        /// <returns>Ausgang des Konvertierungsvorgangs<br/>Conversion output</returns>
        public object Convert(object value)
        {
            // No conversion in either direction; null passes through as is.
            return value;
        }

        /// <summary>
        /// Gibt den Inhalt ohne Veränderung zurück<br/>
        /// Returns the input value without changes
        /// </summary>
        /// <param name="value">Ausgangswert<br/>Input value</param>
        /// <returns>Ausgang des Konvertierungsvorgangs<br/>Conversion output</returns>
        public object ConvertBack(object value)
        {
            return value;
        }
    }
}
