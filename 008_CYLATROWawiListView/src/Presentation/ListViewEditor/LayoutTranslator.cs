/*
 * Converts between the grid layouts stored for a list view and the column view models shown in the
 * list view editor. Reading goes through ExtractColumnsFromSchema, which walks the default
 * layout's columns and uses the saved values wherever a column with the same key exists. Writing
 * goes through SerializeCurrentColumnLayout. It restores the default layout onto a newly created
 * DevExpress GridControl, applies the edited view models to that control's columns and reads the
 * resulting layout back. Columns are matched by field name in both directions.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
using CYLATRO.Wawi.ListView.Contracts.ColumnEditor;
using CYLATRO.Wawi.ListView.GridControlBehavior;
using CYLATRO.Wawi.ListView.TableListView;
using log4net;

#nullable disable
namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor
{
    internal sealed class LayoutTranslator
    {
        private static readonly ILog LayoutLogger = LogManager.GetLogger(typeof(LayoutTranslator));
        /// <summary>
        /// Supplies the list of display formats offered for each column and searched when a saved
        /// format string is turned back into a selection.
        /// </summary>
        private readonly ColumnDisplayFormatValueViewModelFactory _displayFormatValueViewModelFactory = new ColumnDisplayFormatValueViewModelFactory();

        /// <summary>
        /// Writes each view model onto the grid column with the same FieldName. View models are
        /// taken in ascending Sort order, so VisibleIndex values are assigned from lowest to
        /// highest. A view model with no matching column is only logged at debug level and
        /// otherwise skipped.
        /// </summary>
        private void ApplyColumnChangesToControl(IColumnCollection gridColumns, List<ColumnViewModel> gridColumnViewModels)
        {
            ColumnBase[] array = gridColumns.OfType<ColumnBase>().ToArray();
            foreach (ColumnViewModel columnViewModel in gridColumnViewModels.OrderBy<ColumnViewModel, int>(m => m.Sort).ToList<ColumnViewModel>())
            {
                ColumnBase gridColumnByDisplayName = array.FirstOrDefault<ColumnBase>(x => x.FieldName == columnViewModel.FieldName);
                if (gridColumnByDisplayName != null)
                {
                    // A custom name, when set, wins over the display name as the visible header.
                    gridColumnByDisplayName.Header = columnViewModel.CustomColumnName ?? columnViewModel.DisplayColumnName;
                    gridColumnByDisplayName.Visible = columnViewModel.IsVisible;
                    gridColumnByDisplayName.VisibleIndex = columnViewModel.Sort;
                    // The view model's double width is cast to the DevExpress GridColumnWidth
                    // type.
                    gridColumnByDisplayName.Width = (GridColumnWidth) columnViewModel.Width;
                    gridColumnByDisplayName.FieldName = columnViewModel.FieldName;
                    GridColumnOptions.SetDisplayFormatString(gridColumnByDisplayName, columnViewModel.DisplayFormat);
                }
                else
                    LayoutTranslator.LayoutLogger.DebugFormat("{0} could not be found in Layout", columnViewModel.FieldName);
            }
        }

        /// <summary>
        /// Builds a grid from defaultLayout, overlays columnSet on it and returns the layout read
        /// from that grid. The result therefore carries every default column, including any that
        /// columnSet does not mention. The layout is read while the column update begun here is
        /// still open, and the update is closed only afterwards.
        /// </summary>
        internal GridLayout SerializeCurrentColumnLayout(
          List<ColumnViewModel> columnSet,
          GridLayout defaultLayout)
        {
            GridControl gridControl = LayoutTranslator.CreateLayoutTranslationControl(defaultLayout);
            gridControl.BeginColumnsUpdateForGrid();
            this.ApplyColumnChangesToControl(gridControl.Columns, columnSet);
            GridLayout layout = ListViewLayoutGenerator.GetLayout(gridControl);
            gridControl.EndColumnsUpdateForGrid();
            return layout;
        }

        /// <summary>
        /// Entry point used by the editor controller. It returns one view model per column of
        /// defaultLayout.
        /// </summary>
        internal List<ColumnViewModel> ExtractColumnsFromSchema(
          GridLayout layoutSchema,
          GridLayout defaultLayout)
        {
            return this.ExtractColumnsFromLayout(layoutSchema, defaultLayout);
        }

        /// <summary>
        /// Only keys present in defaultLayout produce view models, so columns that exist only in
        /// layoutSchema are dropped. A saved column replaces the default's values as a whole, but
        /// OriginalHeader and Header each fall back to the default column's value when the saved
        /// one is null.
        /// </summary>
        private List<ColumnViewModel> ExtractColumnsFromLayout(
          GridLayout layoutSchema,
          GridLayout defaultLayout)
        {
            List<ColumnViewModel> columnViewModelList = new List<ColumnViewModel>();
            foreach (KeyValuePair<string, GridLayoutColumn> keyValuePair in defaultLayout.Columns.ToList<KeyValuePair<string, GridLayoutColumn>>())
            {
                GridLayoutColumn savedColumn = null;
                if (layoutSchema.Columns.ContainsKey(keyValuePair.Key))
                    savedColumn = layoutSchema.Columns[keyValuePair.Key];
                string key = keyValuePair.Key;
                GridLayoutColumn columnData = savedColumn ?? keyValuePair.Value;
                string displayColumnName = columnData.OriginalHeader ?? keyValuePair.Value.OriginalHeader;
                string customColumnName = columnData.Header ?? keyValuePair.Value.Header;
                IList<ColumnDisplayFormatValueViewModel> availableFormats = this._displayFormatValueViewModelFactory.GetAvailableFormats();
                // A column counts as dynamic if either its layout data or its key marks it as
                // such.
                bool isColumnGeneratedDynamically = ListViewLayoutGenerator.IsDynamicColumn(columnData) || ListViewColumnGenerator.IsDynamicGeneratedColumn(key);
                ColumnViewModel columnViewModel = new ColumnViewModel(key, availableFormats, isColumnGeneratedDynamically, columnData.ShowInColumnChooser);
                columnViewModel.DisplayColumnName = displayColumnName;
                columnViewModel.IsVisible = columnData.Visible;
                columnViewModel.CustomColumnName = customColumnName;
                // VisibleIndex -1 becomes Sort 9999, which pushes such columns behind every
                // visible one. For example, indexes 0, 2 and -1 give Sort values 0, 2 and 9999.
                columnViewModel.Sort = columnData.VisibleIndex == -1 ? 9999 : columnData.VisibleIndex;
                double width = columnData.Width;
                // double.Equals treats NaN as equal to NaN, so an unset width of NaN becomes 100.0
                // and any other width is kept.
                columnViewModel.Width = width.Equals(double.NaN) ? 100.0 : columnData.Width;
                // SelectedFormat stays null when no offered format has exactly this format string.
                columnViewModel.SelectedFormat = availableFormats.FirstOrDefault<ColumnDisplayFormatValueViewModel>(x => x.FormatString == columnData.DisplayFormat);
                columnViewModelList.Add(columnViewModel);
            }
            return columnViewModelList;
        }

        /// <summary>
        /// Creates a TableView grid that serializes by field name, so layout keys line up with
        /// FieldName. With KeepOld, generated columns do not replace existing ones. The layout is
        /// restored inside a column update.
        /// </summary>
        internal static GridControl CreateLayoutTranslationControl(GridLayout layoutToRestore)
        {
            GridControl gridControl = new GridControl()
            {
                View = new TableView()
                {
                    BestFitArea = DevExpress.Xpf.Grid.BestFitArea.All,
                    AllowBestFit = true
                }
            };
            gridControl.UseFieldNameForSerialization = true;
            gridControl.EnableSmartColumnsGeneration = true;
            gridControl.AutoGenerateColumns = AutoGenerateColumnsMode.KeepOld;
            gridControl.BeginColumnsUpdateForGrid();
            ListViewLayoutGenerator.RestoreListViewLayout(gridControl, layoutToRestore);
            gridControl.EndColumnsUpdateForGrid();
            return gridControl;
        }
    }
}
