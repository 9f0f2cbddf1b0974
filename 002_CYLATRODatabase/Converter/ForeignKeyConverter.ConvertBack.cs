namespace CYLATRO.Database.Converter
{
    public sealed partial class ForeignKeyConverter<TKey, TKeyConverter>
    {
        /// <summary>
        /// Reads the stored value back through the inner key converter, giving the referenced key.
        /// </summary>
        public object ConvertBack(object value)
        {
            return _innerConverter.ConvertBack(value);
        }
    }
}
