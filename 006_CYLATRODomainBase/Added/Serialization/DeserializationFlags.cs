namespace CYLATRO.Domain.Base.Serialization
{
    /// <summary>
    /// Controls what <see cref="ICylatroSerializable.Deserialize"/> reads.
    /// </summary>
    [Flags]
    public enum DeserializationFlags
    {
        None = 0,
    }
}
