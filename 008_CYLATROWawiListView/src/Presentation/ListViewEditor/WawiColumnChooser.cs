/*
 * Replaces the grid's column chooser. Showing it saves the current layout through the list view
 * model's commands, opens the column editor with the default layout, and then switches the grid's
 * chooser flag off. Applying or saving state, hiding and destroying do nothing.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Contracts.ColumnEditor;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor
{
    internal sealed class WawiColumnChooser : IColumnChooser
    {
        private readonly DataViewBase _ownerView;

        public WawiColumnChooser(DataViewBase ownerView)
        {
            _ownerView = ownerView;
            TopContainer = null!;
        }

        public UIElement TopContainer { get; private set; }

        void IColumnChooser.ApplyState(IColumnChooserState state)
        {
        }

        void IColumnChooser.Destroy()
        {
        }

        void IColumnChooser.Hide()
        {
        }

        void IColumnChooser.SaveState(IColumnChooserState state)
        {
        }

        void IColumnChooser.Show()
        {
            // If any of these is missing, a message window taken from the container tells the user
            // that no save option is set up for this list.
            if (_ownerView.DataContext is not IListViewModel listViewModel ||
                _ownerView.DataControl is not GridControl ||
                listViewModel.ListViewCommands.ShowColumnChooserCommand is null)
            {
                var messageWindowService = new InstanceResolver().GetInstance<IMessageWindowService>();
                messageWindowService.ShowMessage("Für diese Liste wurde keine Speicheroption hinterlegt. Bitte kontaktieren Sie den CYLATRO Software Support.", false);
            }
            else
            {
                var baseLayout = listViewModel.DefaultLayout;
                if (listViewModel.ListViewCommands.ShowColumnChooserCommand.CanExecute(baseLayout))
                {
                    // A missing or invalid default layout throws, but only after CanExecute has
                    // returned true.
                    if (baseLayout is null || !baseLayout.IsValid())
                    {
                        throw new InvalidOperationException("Baselayout konnte nicht gefunden werden oder ist leer.");
                    }
                    listViewModel.ListViewCommands.SaveCurrentLayoutCommand.Execute(null);
                    listViewModel.ListViewCommands.ShowColumnChooserCommand.Execute(baseLayout);
                }
            }
            // The flag is reset in every branch, so the grid's own chooser never stays shown.
            _ownerView.IsColumnChooserVisible = false;
        }
    }
}
