using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.Native;
using static DevExpress.Xpf.Grid.RowsClipboardController;
using static DevExpress.Xpf.Grid.TreeListRowsClipboardController;

namespace CYLATRO.Wawi.ListView.TableListView.Shared;

/// <summary>
/// Provides extension methods for extracting the clipboard text of the selected cells in either a
/// <see cref="GridViewBase"/> or a <see cref="TreeListView"/>.
/// </summary>
internal static class ClipboardExtensions
{
	/// <summary>
	/// Extracts the clipboard text of the selected cells of a <see cref="DataViewBase"/>.
	/// </summary>
	/// <param name="dataView">The <see cref="DataViewBase"/> providing selected cells for content extraction.</param>
	/// <remarks>
	/// This method determines whether the provided <see cref="DataViewBase"/> is a <see cref="TreeListView"/> or a
	/// <see cref="GridViewBase"/>. Depending on the type, it extracts the text of the selected cells or of the selected rows.
	/// </remarks>
	internal static string ExtractContentFromSelectedCells(this DataViewBase dataView)
	{
		// Tree list views are checked first and copy the selected cells.
		if (dataView is TreeListView treeListView)
		{
			var clipboardContrl = new TreeListRowsClipboardController(treeListView);
			var clipboardDataProvider = new TreeListCellsClipboardDataProvider(treeListView.GetSelectedCells(),
				clipboardContrl);

			return clipboardDataProvider.GetTextFromClipboard();
		}

		// Other grid views copy whole selected rows, each paired with its data control and row
		// handle.
		if (dataView is GridViewBase gvb)
		{
			return new RowsClipboardDataProvider(gvb.DataControl.GetSelectedRowHandles().Select(x => new KeyValuePair<DataControlBase, int>(gvb.DataControl, x)), new ClipboardController(gvb)).GetTextFromClipboard();
		}

		// Any other view type is rejected rather than returning empty text.
		throw new NotSupportedException();
	}
}
