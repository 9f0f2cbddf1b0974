/*
 * Adds an export submenu to the TableView's context menu, with one entry that runs the data
 * context's ExportToCsvCommand and passes the view as parameter. Captions come from resources when
 * a data context attaches and are cached in fields, so the menu shows them only after an attach.
 * The ShowGridMenu handler is hooked on subscribe and removed on unsubscribe, and it throws
 * DataContextNullException when the menu opens without a data context.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using CYLATRO.Mvvm;
using CYLATRO.Wawi.Contracts.ListView;
using CYLATRO.Wawi.ListView.Properties;
using CYLATRO.Wawi.Style.Behaviors;

namespace CYLATRO.Wawi.ListView.TableViewBehavior
{
    /// <summary>
    /// Attaches a handler for displaying a context menu for exporting the active ListView.
    /// </summary>
    internal sealed class ActivateListExportBehavior : BehaviorWithDataContextBase<TableView, IListViewModel>
    {
        /// <summary>
        /// Both captions stay null until OnDataContextAttached runs SetUpResources.
        /// </summary>
        private string _exportGroupHeader;
        private string _exportToCSVHeader;

        protected override void SubscribeForEvents(TableView control)
        {
            base.SubscribeForEvents(control);

            // Removing first keeps a repeated subscription from adding the export items twice per
            // menu opening.
            control.ShowGridMenu -= OnShowGridMenu;
            control.ShowGridMenu += OnShowGridMenu;
        }

        protected override void UnsubscribeFromEvents(TableView control)
        {
            base.UnsubscribeFromEvents(control);

            control.ShowGridMenu -= OnShowGridMenu;
        }

        /// <summary>
        /// New items are built on every menu opening, and the command is read from the data context
        /// at that moment, so a replaced command object is picked up.
        /// </summary>
        private void OnShowGridMenu(object sender, GridMenuEventArgs e)
        {
            if (AssociatedDataContext == null)
            {
                throw new DataContextNullException();
            }

            // Create separator item and add it to the context menu
            var separator = new BarItemSeparator();

            // Create item with sub items
            var exportGroup = new BarSubItem { Content = _exportGroupHeader };
            var exportToCSV = new BarButtonItem
            {
                Content = _exportToCSVHeader,
                Command = AssociatedDataContext.ListViewCommands.ExportToCsvCommand,
                CommandParameter = AssociatedObject // Pass Grid as Command-Parameter
            };
            exportGroup.Items.Add(exportToCSV);

            // The separator is added before the group, so the export entries appear after a
            // divider.
            e.Customizations.Add(separator);
            e.Customizations.Add(exportGroup);
        }

        protected override void OnDataContextAttached(IListViewModel attachedContext)
        {
            SetUpResources();
        }

        private void SetUpResources()
        {
            _exportGroupHeader = ListViewResources.Export;
            _exportToCSVHeader = ListViewResources.ExportToCSV;
        }

        protected override void OnDataContextDetached(IListViewModel detachedContext)
        {

        }
    }
}
