/*
 * Adjusts a column the grid generated, given the property it came from.
 */
using System.Reflection;
using DevExpress.Xpf.Grid;

namespace CYLATRO.Wawi.ListView.Contracts.Annotations
{
    public interface IColumnCustomizationProvider
    {
        void Customize(ColumnBase column, PropertyInfo property);
    }
}
