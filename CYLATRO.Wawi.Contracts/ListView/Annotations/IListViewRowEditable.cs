namespace CYLATRO.Wawi.ListView.Contracts.Annotations
{
    /// <summary>
    /// A row (or cell value) that decides itself whether it may be edited.
    /// </summary>
    public interface IListViewRowEditable
    {
        bool IsEditable { get; }
    }
}
