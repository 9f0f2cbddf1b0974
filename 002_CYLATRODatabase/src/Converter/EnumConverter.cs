using System;
using CYLATRO.Shared.Converters;

namespace CYLATRO.Database.Converter
{
    /// <summary>
    /// Converter for C# enums to numbers in database and back
    /// </summary>
    /// <remarks>For reading from the database, needed for parameterized queries.</remarks>
    internal class EnumConverter : IValueConverter
    {
        private readonly Type _type;
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="EnumConverter"/> Klasse
        /// Initializes a new instance of the <see cref="EnumConverter"/> class
        /// </summary>
        /// <param name="type">Erwarteter Enum-Typ / Expected Enum Type</param>
        /// <exception cref="ArgumentException">Wenn der Typ kein Enum ist<br/>if the type is not an Enum</exception>
        public EnumConverter(Type type)
        {
            // Checked at construction so a non-enum type fails early rather than on the first
            // value.
            if (!type.IsEnum)
            {
                throw new ArgumentException(string.Format("Typ {0} ist kein Enum", type.Name), "type");
            }

            _type = type;
        }

        /// <summary>
        /// Konvertiert den Enum-Wert in den zugrundeliegenden Zahlentyp<br/>
        /// Converts the enum value into its underlying numeric type
        /// </summary>
        /// <param name="value">Quellen-Wert / Source value</param>
        /// <returns>Konvertierten Wert/Converted Value</returns>
        public object Convert(object value)
        {
            // Turns the enum into its underlying numeric type, such as int or byte, so the
            // parameter gets a plain number instead of the enum type.
            return System.Convert.ChangeType(value, Enum.GetUnderlyingType(_type));
        }

        /// <summary>
        /// Konvertiert den Rückgabewert des DB-Felds in den Enum-Typ<br/>
        /// Converts the database data into the enumeration type
        /// </summary>
        /// <param name="value">Quellen-Wert / Source value</param>
        /// <returns>Konvertierten Wert / Converted Value</returns>
        public object ConvertBack(object value)
        {
            // A null database value becomes the enum member with value 0, even if no such member
            // is defined.
            return Enum.ToObject(_type, value ?? 0);
        }
    }
}
