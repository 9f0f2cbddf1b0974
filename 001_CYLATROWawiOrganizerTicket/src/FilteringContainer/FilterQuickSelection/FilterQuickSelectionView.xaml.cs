/*
 * Code-behind that adds Edit and Delete entries to the filter grid's context menu for row cells.
 * Each entry is bound to the matching command on the FilterQuickSelectionViewModel. The grid's
 * current SelectedItems collection is passed as the command parameter.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.FilterQuickSelection
{
    public partial class FilterQuickSelectionView : UserControl, IViewFor<FilterQuickSelectionViewModel>
    {
        public FilterQuickSelectionView()
        {
            InitializeComponent();
        }

        private void OnContextMenuOpening(object sender, GridMenuEventArgs e)
        {
            // Menus for headers and other grid areas get no extra items.
            if (e.MenuType == GridMenuType.RowCell)
            {
                // Parameter and command are read when the menu opens. If the DataContext is not a
                // FilterQuickSelectionViewModel, both are null.
                e.Customizations.Add(new BarButtonItem
                                     {
                                         Content = CYLATRO_Wawi_Organizer_Ticket
                                             .FilterAuswahl_KontextMenue_Bearbeiten,
                                         CommandParameter = (DataContext as FilterQuickSelectionViewModel)?.AvailableUserFiltersListViewModel.SelectedItems,
                                         Command = (DataContext as FilterQuickSelectionViewModel)?.EditFilterCommand
                                     });
                e.Customizations.Add(new BarButtonItem
                                     {
                                         Content = CYLATRO_Wawi_Organizer_Ticket
                                             .FilterAuswahl_KontextMenue_Loeschen,
                                         CommandParameter = (DataContext as FilterQuickSelectionViewModel)?.AvailableUserFiltersListViewModel.SelectedItems,
                                         Command = (DataContext as FilterQuickSelectionViewModel)?.DeleteFilterCommand
                                     });
            }
        }
    }
}
