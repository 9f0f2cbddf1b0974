/*
 * Adds three entries (add, edit and delete) to the grid's context menu when it opens over a row
 * cell. Each entry uses a command from the LabelTreeViewModel in DataContext and receives the
 * current SelectedLabels collection as its parameter.
 */
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using CYLATRO_Wawi_Organizer_Ticket = CYLATRO.Wawi.Organizer.Ticket.Core.CYLATRO_Wawi_Organizer_Ticket;

// ReSharper disable Mvvm.ViewNotResolved
// ReSharper disable ConstagiSty.InvalidType
// ReSharper disable InconsistentNaming

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.LabelTree
{
    using CYLATRO.Wawi.Contracts.Mvcvm.View;

    /// <summary>
    /// Interaction logic for LabelTreeView.xaml
    /// </summary>
    public partial class LabelTreeView : UserControl, IViewFor<LabelTreeViewModel>
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="LabelTreeView"/>-Klasse.
        /// </summary>
        public LabelTreeView()
        {
            this.InitializeComponent();
        }

        private void OnContextMenuOpening(object sender, GridMenuEventArgs e)
        {
            // Menus for anything other than a row cell get no label entries.
            if (e.MenuType != GridMenuType.RowCell)
            {
                return;
            }

            // If DataContext is not a LabelTreeViewModel, the null-conditional gives a null
            // command and parameter, so the entry has no action.
            e.Customizations.Add(new DevExpress.Xpf.Bars.BarButtonItem
            {
                Content = CYLATRO_Wawi_Organizer_Ticket.Labelbaum_ButtonHinzufuegen,
                CommandParameter = (this.DataContext as LabelTreeViewModel)?.SelectedLabels,
                Command = (this.DataContext as LabelTreeViewModel)?.Commands.AddLabelFromContextMenuCommand
            });

            e.Customizations.Add(new DevExpress.Xpf.Bars.BarButtonItem
            {
                Content = CYLATRO_Wawi_Organizer_Ticket.Labelbaum_ButtonEditieren,
                CommandParameter = (this.DataContext as LabelTreeViewModel)?.SelectedLabels,
                Command = (this.DataContext as LabelTreeViewModel)?.Commands.EditLabelCommand
            });

            // RemoveLabelCommand's CanExecute returns false for an empty selection or one that
            // contains the default label.
            e.Customizations.Add(new DevExpress.Xpf.Bars.BarButtonItem
            {
                Content = CYLATRO_Wawi_Organizer_Ticket.Labelbaum_ButtonLoeschen,
                CommandParameter = (this.DataContext as LabelTreeViewModel)?.SelectedLabels,
                Command = (this.DataContext as LabelTreeViewModel)?.Commands.RemoveLabelCommand
            });
        }
    }
}
