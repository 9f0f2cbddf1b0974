using System.ComponentModel;

namespace CYLATRO.Wawi.ListView.Contracts
{
    /// <summary>
    /// Sorts a list by one field; several of them sort in list order.
    /// </summary>
    public sealed class SortInfo
    {
        public SortInfo(string fieldName, ListSortDirection listSortDirection)
        {
            FieldName = fieldName;
            ListSortDirection = listSortDirection;
        }

        public string FieldName { get; }

        public ListSortDirection ListSortDirection { get; }
    }
}
