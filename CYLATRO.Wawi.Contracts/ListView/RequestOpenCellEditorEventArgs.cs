namespace CYLATRO.Wawi.ListView.Contracts
{
    /// <summary>
    /// Asks the grid to open the editor of one cell (row object and field name).
    /// </summary>
    public sealed class RequestOpenCellEditorEventArgs : EventArgs
    {
        public RequestOpenCellEditorEventArgs(object rowObject, string fieldName)
        {
            RowObject = rowObject;
            FieldName = fieldName;
        }

        public object RowObject { get; }

        public string FieldName { get; }
    }
}
