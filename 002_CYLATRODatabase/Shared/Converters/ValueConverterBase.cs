using System;
using CYLATRO.Database.Converter;

namespace CYLATRO.Shared.Converters
{
    /// <summary>
    /// Typed base of the column converters named in [Converter(...)]: <typeparamref name="TFrom"/> is the
    /// property's type, <typeparamref name="TTo"/> the column's. It lives in CYLATRO.Database because the
    /// mapping accepts only its own <see cref="IValueConverter"/> (not a WPF converter).
    /// </summary>
    public abstract class ValueConverterBase<TFrom, TTo> : IValueConverter
    {
        protected abstract TTo Convert(TFrom value);

        protected abstract TFrom ConvertBack(TTo value);

        object IValueConverter.Convert(object value) => Convert(Cast<TFrom>(value));

        object IValueConverter.ConvertBack(object value) => ConvertBack(Cast<TTo>(value));

        /// <summary>
        /// null (SQL NULL) gives default(T); a value of another primitive type (e.g. a tinyint read for an int) is changed to T.
        /// </summary>
        private static T Cast<T>(object value)
        {
            if (value == null || value is DBNull) return default;
            if (value is T typed) return typed;

            var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)System.Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
