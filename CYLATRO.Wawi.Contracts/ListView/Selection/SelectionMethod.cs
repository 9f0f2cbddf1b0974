namespace CYLATRO.Wawi.ListView.Contracts.Selection
{
    /// <summary>
    /// How a selection request picks rows: the given rows or field value, the first, last or all
    /// rows, or none.
    /// </summary>
    public enum SelectionMethod
    {
        Specific,
        First,
        Last,
        All,
        None
    }
}
