/*
 * Immutable pair of a row handle and its row object, returned by a row search.
 */
namespace CYLATRO.Wawi.ListView.GridControlBehavior.Selection
{
    internal sealed class RowSearchResult
    {
        public RowSearchResult(int rowHandle, object rowObject)
        {
            RowHandle = rowHandle;
            RowObject = rowObject;
        }

        public int
            RowHandle { get; }

        public object
            RowObject { get; }
    }
}
