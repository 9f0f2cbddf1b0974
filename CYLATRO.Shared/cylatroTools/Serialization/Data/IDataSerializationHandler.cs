namespace cylatroTools.Serialization.Data
{
    /// <summary>
    /// Copies the values of a fixed list of members between an object and a value row.
    /// </summary>
    public interface IDataSerializationHandler
    {
        /// <summary>
        /// Number of values in a row.
        /// </summary>
        int Count { get; }

        void Serialize<T>(T @object, object[] values);

        void Deserialize<T>(T @object, params object[] values);

        T Deserialize<T>(object[] values)
            where T : new();
    }
}
