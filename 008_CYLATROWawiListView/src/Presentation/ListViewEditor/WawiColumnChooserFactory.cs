/*
 * Creates a WawiColumnChooser for owners that are a DataViewBase; any other owner gets null.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using System.Windows.Controls;

namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor
{
    internal sealed class WawiColumnChooserFactory : IColumnChooserFactory
    {
        IColumnChooser IColumnChooserFactory.Create(Control owner)
        {
            if (owner is DataViewBase dataView)
            {
                return new WawiColumnChooser(dataView);
            }
            return null!;
        }
    }
}
