using System.ComponentModel;

namespace CYLATRO.Wawi.ListView.Contracts.Annotations
{
    /// <summary>
    /// Sorts the list by the property by default; the priority orders several sorted columns.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class ListViewSortDirectionAttribute : Attribute
    {
        public ListViewSortDirectionAttribute(ListSortDirection defaultSortDirection, int priority)
        {
            DefaultSortDirection = defaultSortDirection;
            SortIndex = priority;
        }

        public ListSortDirection DefaultSortDirection { get; }

        public int SortIndex { get; }
    }
}
