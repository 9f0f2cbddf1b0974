/*
 * Code-behind for the quick selection grid of user filters. When the context menu opens on a row
 * cell, it adds Edit and Delete entries that run the view model's commands with the list's
 * currently selected items as their parameter.
 */
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter
{
    public partial class FilterQuickSelectionView : UserControl, IViewFor<FilterQuickSelectionViewModel>
    {
        public FilterQuickSelectionView()
        {
            this.InitializeComponent();
        }

        private void OnContextMenuOpening(object sender, GridMenuEventArgs e)
        {
            // Menus of any other type, such as column headers, are left unchanged.
            if (e.MenuType == GridMenuType.RowCell)
            {
                // If DataContext is not a FilterQuickSelectionViewModel, both the command and the
                // parameter of each entry are null.
                e.Customizations.Add(new DevExpress.Xpf.Bars.BarButtonItem
                {
                    Content = Properties.Resources.FilterAuswahl_KontextMenue_Bearbeiten,
                    CommandParameter = (this.DataContext as FilterQuickSelectionViewModel)?.AvailableUserFiltersListViewModel.SelectedItems,
                    Command = (this.DataContext as FilterQuickSelectionViewModel)?.EditFilterCommand
                });
                e.Customizations.Add(new DevExpress.Xpf.Bars.BarButtonItem
                {
                    Content = Properties.Resources.FilterAuswahl_KontextMenue_Loeschen,
                    CommandParameter = (this.DataContext as FilterQuickSelectionViewModel)?.AvailableUserFiltersListViewModel.SelectedItems,
                    Command = (this.DataContext as FilterQuickSelectionViewModel)?.DeleteFilterCommand
                });
            }
        }
    }
}
