/*
 * Adds two clipboard entries to the TableView context menu: one copies the selected rows, the
 * other the focused cell. Both collect text through the grid's GetValuesOfValidColumns with a
 * column filter that drops hidden columns and any column whose DisplayTemplate is the cached
 * BusyRowTemplate resource. A null result is stored as an empty string. The template is looked up
 * once, when the behavior subscribes. The row entry is enabled for users holding the matching
 * right or when exactly one row is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.Contracts.Account;
using CYLATRO.Wawi.ListView.Properties;
using CYLATRO.Wawi.Style.Behaviors;
using CYLATRO.Wawi.Style.Extensions;
using CYLATRO.WPF.Clipboard;

namespace CYLATRO.Wawi.ListView.TableViewBehavior
{
    /// <summary>
    /// Attaches a handler for displaying a context menu for the copying selected <see cref="TableView"/> rows to <see cref="Clipboard" />.
    /// </summary>
    internal sealed class CopyRowToClipboardBehavior : BehaviorBase<TableView>
    {
        private readonly IClipboardService _clipboardService;
        private readonly IUserAccountService _userAccountService;
        /// <summary>
        /// Stays null if the resource is not found; the filter then compares DisplayTemplate with
        /// null, so a column without a display template is left out of the copy.
        /// </summary>
        private ControlTemplate _busyRowControlTemplate;

        public CopyRowToClipboardBehavior()
        {
            _clipboardService = new ClipboardService();

            var resolver = new InstanceResolver();
            // The account service is resolved once, when the behavior is constructed, and reused
            // for every menu opening.
            _userAccountService = resolver.GetInstance<IUserAccountService>();
        }

        protected override void SubscribeForEvents(TableView control)
        {
            base.SubscribeForEvents(control);

            TryFindBusyRowControlTemplate(control);

            // Removing first keeps a repeated subscription from adding the clipboard items twice.
            control.ShowGridMenu -= ShowGridMenu;
            control.ShowGridMenu += ShowGridMenu;
        }

        protected override void UnsubscribeFromEvents(TableView control)
        {
            base.UnsubscribeFromEvents(control);

            control.ShowGridMenu -= ShowGridMenu;
        }

        /// <summary>
        /// Items are rebuilt each time the menu opens, so the row entry's IsEnabled reflects the
        /// permission and selection at that moment.
        /// </summary>
        private void ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            // Create separator item and add it to the context menu
            var separator = new BarItemSeparator();

            var copyRowToClipboard = CreateCopySelectedRowsToClipboardBarItem();
            var copyCellToClipboard = CreateCopyCellToClipboardBarItem();

            e.Customizations.Add(separator);
            e.Customizations.Add(copyRowToClipboard);
            e.Customizations.Add(copyCellToClipboard);
        }

        private IBarManagerControllerAction CreateCopyCellToClipboardBarItem()
        {
            var barItem = new BarButtonItem
            {
                Name = "itemCopyCellToClipboard",
                Content = ListViewResources.ListView_ContextMenu_CopySelectedCellValueToClipboard,
                KeyGesture = new KeyGesture(Key.C, ModifierKeys.Control),
            };

            barItem.ItemClick += CopyCellToClipboard;
            return barItem;
        }

        private void TryFindBusyRowControlTemplate(GridDataViewBase gridDataViewBase)
        {
            if (!(gridDataViewBase is TableView))
            {
                // The TableView must be part of the logical tree in order for lookup to work
                throw new NotImplementedException();
            }

            // Get Grid
            DataControlBase gridControl = gridDataViewBase.DataControl;

            // Cache the BusyRow Template. This will be important later on when CopyRows() is called
            _busyRowControlTemplate = gridControl.TryFindResource("BusyRowTemplate") as ControlTemplate;
        }

        /// <summary>
        /// Will copy the currently focused cell value to the clipboard
        /// </summary>
        private void CopyCellToClipboard(object sender, ItemClickEventArgs e)
        {
            var gridControl = (GridControl)AssociatedObject.DataControl;

            // Get active cell's column and row handle
            int focusedRowHandle = GetFocusedRowHandle();
            // A one-element list reuses the multi-row helper for a single row, and the filter also
            // requires the grid's CurrentColumn, so at most one column's value is copied.
            var handles = new List<int> { focusedRowHandle };

            string value = gridControl.GetValuesOfValidColumns(
                handles,
                x => IsColumnValueForClipboardCopyingSelectableAndVisible(x)
                     && x == gridControl.CurrentColumn);

            _clipboardService.SetData(DataFormats.Text, value ?? string.Empty);
        }

        private bool IsColumnValueForClipboardCopyingSelectableAndVisible(GridColumn x)
        {
            return x.DisplayTemplate != _busyRowControlTemplate && x.Visible;
        }

        private int GetFocusedRowHandle()
        {
            TableView tableView = AssociatedObject;
            if (tableView != null)
            {
                return tableView.FocusedRowHandle;
            }
            // Reached only when AssociatedObject is null.
            throw new NotImplementedException();
        }

        private IBarManagerControllerAction CreateCopySelectedRowsToClipboardBarItem()
        {
            var barItem = new BarButtonItem
            {
                Name = "itemCopyRowsToClipboard",
                Content = ListViewResources.ListView_ContextMenu_CopySelectedRowsToClipboard,
                IsEnabled = _userAccountService.AuthorizeCurrentUser(BenutzerRecht.ListView_CopySelectedRowsToClipboard)
                            || AssociatedObject.Grid.SelectedItems.Count == 1,
            };

            barItem.ItemClick += CopyRowToClipboard;
            return barItem;
        }

        private void CopyRowToClipboard(object sender, ItemClickEventArgs e)
        {
            var gridControl = (GridControl) AssociatedObject.DataControl;
            // All selected row handles are passed with no CurrentColumn restriction, so each
            // visible column that is not using the busy-row template is included.
            var handles = gridControl.GetSelectedRowHandles().ToList();
            string value = gridControl.GetValuesOfValidColumns(
                handles,
                x => IsColumnValueForClipboardCopyingSelectableAndVisible(x));

            _clipboardService.SetData(DataFormats.Text, value ?? string.Empty);
        }
    }
}
