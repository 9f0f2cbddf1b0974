namespace CYLATRO.Wawi.ListView.Contracts.Selection
{
    /// <summary>
    /// A request to the grid to change its selection. For Specific either IdFieldName and
    /// FieldValue name the row to find, or InvolvedItems holds the rows themselves.
    /// </summary>
    public sealed class ItemSelectionRequestEventArgs : EventArgs
    {
        public ItemSelectionRequestEventArgs(SelectionMethod selectionMethod)
            : this(selectionMethod, Array.Empty<object>())
        {
        }

        public ItemSelectionRequestEventArgs(SelectionMethod selectionMethod, IReadOnlyList<object> involvedItems)
        {
            SelectionMethod = selectionMethod;
            InvolvedItems = involvedItems;
        }

        public ItemSelectionRequestEventArgs(SelectionMethod selectionMethod, string idFieldName, object fieldValue)
            : this(selectionMethod)
        {
            IdFieldName = idFieldName;
            FieldValue = fieldValue;
        }

        public SelectionMethod SelectionMethod { get; }

        public IReadOnlyList<object> InvolvedItems { get; }

        public string IdFieldName { get; }

        public object FieldValue { get; }
    }
}
