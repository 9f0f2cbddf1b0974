namespace CYLATRO.Wawi.ListView.Contracts.Annotations
{
    /// <summary>
    /// Names the bool property of the row that decides whether this column's cell may be edited.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class ListViewColumnEditableAttribute : Attribute
    {
        public ListViewColumnEditableAttribute(string columnName)
        {
            ColumnName = columnName;
        }

        public string ColumnName { get; }
    }
}
