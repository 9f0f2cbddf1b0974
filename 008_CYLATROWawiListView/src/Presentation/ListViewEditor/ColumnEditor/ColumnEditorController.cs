/*
 * Edits a column set through two list views, one for visible and one for invisible columns, both
 * backed by one shared ColumnEditorModel. Each list's data source pulls its rows from the model on
 * demand. The model's change events trigger a refresh that keeps the user's selection by field
 * name. Callers load a set with LoadColumnSet, then read it back or ask about changes, both
 * delegated to the model. The two child list controllers are passed in, but this controller
 * initializes and disposes them.
 */
using CYLATRO.Mvvm.Controller;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Contracts.ColumnEditor;
using System;
using System.Collections.Generic;
using System.Linq;

 namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor.ColumnEditor
{
    internal sealed class ColumnEditorController
        : WawiContentControllerBase<ColumnEditorViewModel>
    {
        /// <summary>
        /// This controller owns both list controllers: it gives them data sources in the
        /// constructor, initializes them in OnInitialize and disposes them in Dispose.
        /// </summary>
        private readonly IListViewController<ColumnViewModel> _invisibleColumnsListViewController;
        private readonly ColumnEditorModel _model;
        private readonly IListViewController<ColumnViewModel> _visibleColumnsListViewController;

        public ColumnEditorController(
            IListViewController<ColumnViewModel> visibleColumnsListViewController,
            IListViewController<ColumnViewModel> invisibleColumnsListViewController,
            ColumnEditorModel model)
        {
            _visibleColumnsListViewController = visibleColumnsListViewController;
            // The data source holds a delegate rather than a list, so each refresh reads the
            // model's current VisibleColumns again.
            _visibleColumnsListViewController.DataSource = new ObservableDataSource<ColumnViewModel>(GetVisibleColumns);
            _invisibleColumnsListViewController = invisibleColumnsListViewController;
            _invisibleColumnsListViewController.DataSource = new ObservableDataSource<ColumnViewModel>(GetInvisibleColumns);
            _model = model;
            // These subscriptions are removed in Dispose; otherwise the model's events would keep
            // referencing this controller and refreshing disposed lists.
            _model.InvisibleColumnsChanged += HandleInvisibleColumnsChanged;
            _model.VisibleColumnsChanged += HandleVisibleColumnsChanged;
            // The commands act on the model directly, and the screen's view model combines them
            // with the view models of both lists.
            var viewModel = new ColumnEditorViewModelCommands(model);
            ViewModel = new ColumnEditorViewModel(
                viewModel,
                _visibleColumnsListViewController.ViewModel,
                _invisibleColumnsListViewController.ViewModel);
        }

        protected override void Dispose(
            bool isDisposing)
        {
            base.Dispose(isDisposing);
            _model.InvisibleColumnsChanged -= HandleInvisibleColumnsChanged;
            _model.VisibleColumnsChanged -= HandleVisibleColumnsChanged;
            _visibleColumnsListViewController.Dispose();
            _invisibleColumnsListViewController.Dispose();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _visibleColumnsListViewController.Initialize();
            _invisibleColumnsListViewController.Initialize();
        }

        internal void LoadColumnSet(List<ColumnViewModel> columns)
        {
            _model.LoadColumnSet(columns);
            // After the model takes the new set, each list starts with its first row selected.
            _invisibleColumnsListViewController.SelectFirst();
            _visibleColumnsListViewController.SelectFirst();
        }

        private void HandleVisibleColumnsChanged(object? sender, EventArgs e)
        {
            var listViewController = _visibleColumnsListViewController;
            RefreshData(listViewController);
        }

        private void RefreshData(
            IListViewController<ColumnViewModel> controller)
        {
            // The selection is remembered by FieldName because the reloaded source may hold other
            // instances or another order. For example, if Price is selected and rows are
            // reordered, Price is selected again; if Price has left this list, nothing matches and
            // nothing is selected here.
            var previousSelected = GetSelectedDataColumnName(controller);
            controller.DataSource.RefreshData();
            // An empty name, returned when nothing was selected, skips the lookup.
            if (!string.IsNullOrWhiteSpace(previousSelected))
            {
                var previouslySelectedColumn =
                    controller.DataSource.FirstOrDefault(x => x.FieldName == previousSelected);
                if (previouslySelectedColumn is not null)
                {
                    controller.Select(previouslySelectedColumn);
                }
            }
        }

        private void HandleInvisibleColumnsChanged(object? sender, EventArgs e)
        {
            var listViewController = _invisibleColumnsListViewController;
            RefreshData(listViewController);
        }

        private string GetSelectedDataColumnName(
            IListViewController<ColumnViewModel> listViewController)
        {
            // When several rows are selected, only the first is used to restore the selection.
            var selected =
                listViewController.ViewModel.SelectedItems
                    .FirstOrDefault();
            if (selected is null)
            {
                return string.Empty;
            }
            return selected.FieldName;
        }

        private IEnumerable<ColumnViewModel> GetInvisibleColumns()
        {
            return _model.InvisibleColumns;
        }

        internal IEnumerable<ColumnViewModel> GetCurrentColumnSet()
        {
            return _model.GetCurrentColumnSet();
        }


        private IEnumerable<ColumnViewModel> GetVisibleColumns()
        {
            return _model.VisibleColumns;
        }

        internal bool ColumnSetHasChanges()
        {
            return _model.ColumnSetHasChanges();
        }

        public ColumnEditorViewModel ColumnEditorViewModel => ViewModel;
    }
}
