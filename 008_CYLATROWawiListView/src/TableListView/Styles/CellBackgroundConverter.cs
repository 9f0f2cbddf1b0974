/*
 * Chooses a cell background brush in a grid: cells that may be edited get one colour, or another
 * when their row is selected, and every other cell gets null.
 */
using System.Globalization;
using System.Windows.Data;
using CYLATRO.Mvvm.Converter;
using System.Windows;
using DevExpress.Utils;
using DevExpress.Xpf.Grid;
using CYLATRO.Framework.UI.WPF.AttachedProperties;
using CYLATRO.Wawi.ListView.Contracts.Annotations;

namespace CYLATRO.Wawi.ListView.TableListView.Styles;

internal sealed class CellBackgroundConverter : IValueConverter
{
	private static readonly StringToBrushConverter StringToBrushConverter = new ();

	private static string EditableCellColor = "#FFFFB6C1";
	private static string SelectedEditableCellColor = "#FFFFCCD4";

	public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
	{
		if (value is not EditGridCellData cellData)
		{
			return null;
		}

		// Only an explicit True counts, so a column left at DefaultBoolean.Default is never
		// highlighted, and neither is a read-only one.
		if (cellData.Column.AllowEditing == DefaultBoolean.True && !cellData.Column.ReadOnly)
		{
			var isCellEditable = CellEditableSetting.GetCellEditable(cellData);
			// A row reporting IsEditable false or a cell setting of false removes the highlight;
			// rows without IListViewRowEditable stay highlighted.
			if (cellData.Row is IListViewRowEditable {IsEditable: false} || isCellEditable is false)
			{
				return null;
			}

			return !cellData.RowData.IsSelected
				? StringToBrushConverter.Convert(EditableCellColor, targetType, parameter, culture
				)
				: StringToBrushConverter.Convert(SelectedEditableCellColor, targetType, parameter, culture
				);
		}

		return null;
	}

	/// <summary>
	/// One-way converter; converting back is not supported.
	/// </summary>
	public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
	{
		throw new NotSupportedException();
	}
}
