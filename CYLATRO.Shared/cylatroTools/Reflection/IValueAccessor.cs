namespace cylatroTools.Reflection
{
    /// <summary>
    /// Reads and writes one named value of an object.
    /// </summary>
    public interface IValueAccessor
    {
        Type ValueType { get; }

        bool CanRead { get; }

        bool CanWrite { get; }

        object Read(object target);

        void Write(object target, object value);
    }
}
