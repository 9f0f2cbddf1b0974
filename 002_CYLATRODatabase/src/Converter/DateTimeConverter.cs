using System;
using CYLATRO.Shared.Converters;

namespace CYLATRO.Database.Converter
{
    /// <summary>
    /// Konvertiert DateTime-Felder und behandelt default-Datenbank Typen als Nullable<br/>
    /// Converts DateTime fields and treats default database types as nullable
    /// </summary>
    internal class DateTimeConverter : IValueConverter
    {
        /// <summary>
        /// Konvertiert ein DateTime-Datenbank-Wert in einen <see cref="Nullable{DateTime}"/><br/>
        /// Converts a DateTime-database value to <see cref="Nullable{DateTime}"/>
        /// </summary>
        /// <param name="value">Zu konvertierender Wert aus der Datenbank<br/>Value to convert from the database</param>
        /// <returns>Konvertierten Wert<br/>Converted value</returns>
        public object Convert(object value)
        {
            if (value == null)
            {
                return null;
            }

            if (Equals(DateTime.MinValue, value))
            {
                return null;
            }

            return value;
        }

        /// <summary>
        /// Konvertiert null in den default Datenbank Typ und alle anderen Werte in ein DateTime<br/>
        /// Converts null to the default database type and all other values to a DateTime
        /// </summary>
        /// <param name="value">Zu konvertierender Wert der Datenbank zu übergeben<br/>Value to convert</param>
        /// <returns>Konvertierten Wert<br/>Converted value</returns>
        public object ConvertBack(object value)
        {
            // Null is written as DateTime.MinValue, which Convert turns back into null when read.
            if (value == null)
            {
                return DateTime.MinValue;
            }

            // Non-DateTime input goes through Convert.ToDateTime, so strings are parsed with the
            // current culture and unparsable values throw.
            return System.Convert.ToDateTime(value);
        }
    }
}
