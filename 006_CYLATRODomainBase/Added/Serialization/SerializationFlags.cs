namespace CYLATRO.Domain.Base.Serialization
{
    /// <summary>
    /// Controls what <see cref="ICylatroSerializable.Serialize"/> writes.
    /// </summary>
    [Flags]
    public enum SerializationFlags
    {
        None = 0,
    }
}
