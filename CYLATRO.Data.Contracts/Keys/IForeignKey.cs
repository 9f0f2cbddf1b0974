namespace CYLATRO.Data.Contracts.Keys
{
    /// <summary>
    /// A value that refers to a row of another table through its key.
    /// </summary>
    public interface IForeignKey<out TKey>
    {
        TKey Reference { get; }
    }
}
