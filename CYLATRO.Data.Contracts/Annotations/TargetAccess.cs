namespace CYLATRO.Data.Contracts.Annotations
{
    /// <summary>
    /// The access a right guards: reading or modifying a column's values.
    /// </summary>
    public enum TargetAccess
    {
        Read,
        Modify
    }
}
