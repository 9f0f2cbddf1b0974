/*
 * Each Create call returns a new chooser bound to the control given to the factory, and the owner
 * argument is not used.
 */
using DevExpress.Xpf.Core;
using System.Windows.Controls;

namespace CYLATRO.Wawi.ListView.TableListView;

internal sealed class TableListViewColumnChooserFactory(TableListViewControl tableListViewControl) : IColumnChooserFactory
{
    public IColumnChooser Create(Control owner)
    {
        return new TableListViewColumnChooser(tableListViewControl);
    }
}
