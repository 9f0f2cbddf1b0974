namespace CYLATRO.Data.Contracts.Keys
{
    /// <summary>
    /// A key that stands for one row by a single identifier (mostly the int column kX).
    /// </summary>
    public interface ISimpleIdentityKey
    {
        /// <summary>
        /// The stored identifier (an int for the kX keys).
        /// </summary>
        object GetIdentifier();

        /// <summary>
        /// True while the key names no stored row yet.
        /// </summary>
        bool IsNew();
    }
}
