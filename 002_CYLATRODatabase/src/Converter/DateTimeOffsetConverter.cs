using System;
using CYLATRO.Shared.Converters;

namespace CYLATRO.Database.Converter
{
    /// <summary>
    /// Konvertiert DateTimeOffset-Felder und behandelt default-Datenbank Typen als Nullable<br/>
    /// Converts DateTimeOffset fields and treats default database types as nullable
    /// </summary>
    public class DateTimeOffsetConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value)
        {
            if (value == null)
            {
                return null;
            }

            // MinValue is read back as null, mirroring ConvertBack, which writes null as MinValue.
            if (Equals(DateTimeOffset.MinValue, value))
            {
                return null;
            }

            if (value is DateTimeOffset alsoDTO)
            {
                // A read DateTimeOffset becomes a string in the current culture's "G" format
                // followed by its offset; ConvertBack expects a string of that kind.
                return alsoDTO.ToString();
            }

            return value;
        }

        /// <inheritdoc />
        public object ConvertBack(object value)
        {
            if (value == null)
            {
                return DateTimeOffset.MinValue;
            }

            // Only non-blank strings are parsed; a DateTimeOffset passed back in, or any other
            // type, falls through to MinValue.
            if (value is string s && !string.IsNullOrWhiteSpace(s))
            {
                try
                {
                    var dt = DateTimeOffset.Parse(s);
                    // An offset in the string is kept; without one, the offset comes from the
                    // local zone at that date, so daylight saving periods get their own offset.
                    return dt;
                }
                catch
                {
                    // Parse failures map to MinValue, which reads back as null, instead of
                    // throwing.
                    return DateTimeOffset.MinValue;
                }
            }

            return DateTimeOffset.MinValue;
        }
    }
}
