namespace CYLATRO.Data.Contracts.Keys
{
    /// <summary>
    /// An entity that is identified by a key object.
    /// </summary>
    public interface IKeyReferenceEntity<out TKey>
    {
        TKey Key { get; }
    }
}
