/*
 * Wraps a generic table list view model and exposes it to callers. The constructor builds the view
 * model together with its command set, and several of those commands call back into this
 * controller to save layouts, open the column editor or remove the selection. Data changes go
 * straight to the assigned data source: through IListDataSource or IDataSource when it implements
 * them, otherwise by casting it to IList. Layouts are loaded per user through
 * TableListViewLayoutService and saved under the view model's current layout key and owner, both
 * when the view model asks for it and when the controller closes. Selection survives refreshes by
 * matching reloaded items against the old selection with an equality comparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
using CYLATRO.Identity.Abstractions;
using CYLATRO.Mvvm.Command;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Mvvm.Validation;
using CYLATRO.WPF.Clipboard;
using CYLATRO.Wawi.Contracts.FileSystem;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.ListView.ApplicationServices;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Contracts.TableListView;
using CYLATRO.Wawi.ListView.Presentation.ListViewEditor;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.ListView.TableListView
{
    internal sealed class TableListViewController<TItem>
        : WawiContentControllerBase,
          ITableListViewController<TItem>
    {
        private readonly IUserAccountService _userAccountService;
        private readonly TableListViewModel<TItem> _viewModel;
        private readonly TableListViewLayoutService _tableListViewLayoutService;
        private readonly IMessageWindowService _messageWindowService;
        private readonly IDialogWindowService _dialogWindowService;

        public TableListViewController(
            IUserAccountService userAccountService,
            IMessageWindowService messageWindowService,
            IFileSaveDialogService fileSaveDialogService,
            IClipboardService clipBoardService,
            TableListViewLayoutService tableListViewLayoutService,
            IDialogWindowService dialogWindowService)
        {
            _userAccountService = userAccountService;
            _tableListViewLayoutService = tableListViewLayoutService;
            _dialogWindowService = dialogWindowService;
            _messageWindowService = messageWindowService;

            // The command set is built before the view model exists; the delegates inside it only
            // call back into this controller when a command runs, by which time _viewModel and
            // ViewModel have been assigned.
            _viewModel = new TableListViewModel<TItem>(
                CreateTableListViewCommands(messageWindowService,
                    fileSaveDialogService, userAccountService,
                    clipBoardService),
                userAccountService);
            // Subscribes once the view model exists, so a SaveLayout call on the view model, which
            // raises SaveCurrentLayoutRequested, ends up in SaveCurrentUserLayoutAsync.
            RegisterViewModelEvents();
        }

        /// <summary>
        /// Handlers are attached directly to the view model through its ISortableListView
        /// interface; the controller keeps no list of subscribers of its own.
        /// </summary>
        public event EventHandler SortInfoChanged
        {
            add => ((ISortableListView)ViewModel).SortInfoChanged += value;
            remove => ((ISortableListView)ViewModel).SortInfoChanged -= value;
        }

        public event EventHandler<SelectionChangedEventArgs<TItem>> ItemSelectionChanged
        {
            add => ViewModel.ItemSelectionChanged += value;
            remove => ViewModel.ItemSelectionChanged -= value;
        }

        public CYLATRO.Mvvm.ViewModel.IDeprecatedViewModel ContentViewModel => _viewModel;

        public ITableListViewModel<TItem> ViewModel => _viewModel;

        public IEnumerable<TItem> DataSource
        {
            get => _viewModel.DataSource;
            set => _viewModel.DataSource = value;
        }

        /// <summary>
        /// Read through the ITableListViewModel interface but written through the
        /// TableListViewModelBase class; both casts resolve to the same view model instance.
        /// </summary>
        public Func<object, string, bool> AllowEditingCellWhen
        {
            get => ((ITableListViewModel)ViewModel).AllowEditingCellWhen;
            set => ((TableListViewModelBase)ViewModel).AllowEditingCellWhen = value;
        }

        private void RegisterViewModelEvents() => _viewModel.SaveCurrentLayoutRequested += OnSaveCurrentLayoutRequested;
        private void OnSaveCurrentLayoutRequested(object sender, EventArgs tableListViewModelBase)
        {
            // Only a sender of type TableListViewModelBase is saved and any other sender is
            // ignored. The save task is started but not awaited, so the handler returns before the
            // layout is written.
            if (sender is TableListViewModelBase viewModel)
        {
            SaveCurrentUserLayoutAsync(viewModel)
                 .ConfigureAwait(false);
            }
        }

        private async Task SaveCurrentUserLayoutAsync(TableListViewModelBase tableListViewModelBase)
        {
            // Without a layout key there is nothing to save under, so the method completes without
            // touching the view model or the layout service.
            var listViewLayoutKey = tableListViewModelBase.TableListViewLayoutKey;
            if (listViewLayoutKey != null)
            {
                // Raised before the owner and the user layout are read, so whatever it writes into
                // the view model becomes part of what gets saved.
                tableListViewModelBase.RaiseRequestWriteCurrentLayoutToViewModel(tableListViewModelBase);

                var benutzerKey = tableListViewModelBase.TableListViewLayoutOwner;
                var gridLayout = tableListViewModelBase.TableListViewUserLayout;

            // The layout is stored under the key and owner held by the view model, which need not
            // be the currently logged-in user.
            await _tableListViewLayoutService
                       .SaveUserTableLayoutAsync(listViewLayoutKey,
                           gridLayout, benutzerKey)
                       .ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Entry point shared by the save command, SaveListViewLayoutForCurrentUserAsync,
        /// SaveLayoutAsync and closing; it always saves this controller's own view model.
        /// </summary>
        public async Task SaveCurrentUserLayoutAsync() => await SaveCurrentUserLayoutAsync(_viewModel)
                                                                  .ConfigureAwait(true);

        public void AddValidationRule(IValidationRule validationRule) => _viewModel.Validator.AddValidationRule(validationRule);
        public bool ValidateData() => _viewModel.Validate();
        public bool ValidateData(IValidator validator) => _viewModel.Validate(validator);

        private TableListViewCommands CreateTableListViewCommands(
            IMessageWindowService messageWindowService,
            IFileSaveDialogService fileSaveDialogService,
            IUserAccountService userAccountService,
            IClipboardService clipBoardService)
        {
            // Export and copy commands receive the services they need directly, while saving, the
            // column chooser and removal are delegates bound to this controller. The column
            // chooser takes the GridLayout passed as command parameter as its base layout, and the
            // removal command is enabled only while CanRemoveSelectedItems reports a selection.
            return new TableListViewCommands(
                exportCsvCommand:
                new ExportToCsvCommand(
                    messageWindowService,
                    fileSaveDialogService,
                    userAccountService),
                copySelectedRowsCommand:
                new CopySelectedRowsCommand(
                    userAccountService, clipBoardService),
                copyCellValueCommand:
                new CopyCellValueCommand(clipBoardService),
                saveCurrentLayoutCommand:
                new DelegateCommand(async () =>
                {
                    await SaveCurrentUserLayoutAsync()
                        .ConfigureAwait(true);
                }),
                showColumnChooserCommand:
                new DelegateCommand<GridLayout>(
                    async (GridLayout
                            baseLayout) =>
                        {
                            await ShowColumnChooserAsync(
                                baseLayout);
                        }),
                removeSelectedItemsCommand:
                new DelegateCommand(
                    RemoveSelectedItems,
                    CanRemoveSelectedItems));
        }

        private bool CanRemoveSelectedItems()
        {
            return ViewModel.HasSelectedItems;
        }

        private void RemoveSelectedItems()
        {
            // The selection is copied first so the removal iterates over a fixed list, even if the
            // selection changes while items leave the data source.
            var itemsForRemove = ViewModel.SelectedItems.ToList();
            RemoveRange(itemsForRemove);
        }

        private async Task ShowColumnChooserAsync(GridLayout baseLayout)
        {
            var tableListViewLayoutKey = ViewModel.TableListViewLayoutKey;

            // Without a layout key the column editor has nowhere to store a layout, so the user
            // gets a message and no dialog opens.
            if (tableListViewLayoutKey == null)
            {
                _messageWindowService.ShowMessage(CYLATRO.Wawi.ListView.Properties.ListViewResources.SpaltenEditor_LayoutKannNichtAngepasstWerden, false);
                return;
            }

            // The dialog controller is disposed when the block ends, whatever the dialog result.
            using (var dialog = ControllerBuilder.CreateControllerOfType<ListViewEditorDialogController>())
            {
                dialog.Setup(tableListViewLayoutKey, baseLayout, ViewModel.DisplayName);
                var dialogResult = _dialogWindowService.ShowDialog(dialog);
                // ShowDialog returns the command that closed the dialog. Only the OK command saves
                // the edited layout and reloads it for the current user so the grid shows it; any
                // other result leaves the current layout unchanged.
                if (dialogResult == dialog.OkCommand)
                {
                    dialog.SaveCurrentListViewLayout();
                    await LoadListViewLayoutForCurrentUserAsync(
                        tableListViewLayoutKey);
                }
            }
        }

        protected override void OnClosing()
        {
            // The base closing logic runs first. The layout save is then started and not awaited,
            // so closing carries on before the save completes.
            base.OnClosing();
            SaveCurrentUserLayoutAsync().ConfigureAwait(true);
        }

        public void LoadListViewLayout(TableListViewLayout listViewLayout)
        {
            _viewModel.ChangeLayout(listViewLayout.BenutzerKey, listViewLayout.ListViewLayoutKey, listViewLayout.GridLayout);
        }

        public void SortDataBy(params SortInfo[] sortInfos)
        {
            ((ISortableListView)ViewModel).SortDataBy(sortInfos);
        }

        public IList<SortInfo> GetSortInfo()
        {
            return ((ISortableListView)ViewModel).GetSortInfo();
        }

        public void SelectFirst() => _viewModel.SelectFirst();
        /// <summary>
        /// The shorter refresh overloads keep the selection and compare items with a new
        /// TableListViewItemEqualityComparer.
        /// </summary>
        public void RefreshData() => RefreshData(true);
        public Task RefreshDataAsync(CancellationToken cancellationToken = default) => RefreshDataAsync(true, cancellationToken);
        public void RefreshData(bool keepSelection)
        {
            RefreshData(keepSelection, new TableListViewItemEqualityComparer<TItem>());
        }
        public Task RefreshDataAsync(bool keepSelection, CancellationToken cancellationToken = default)
        {
            return RefreshDataAsync(keepSelection, new TableListViewItemEqualityComparer<TItem>(), cancellationToken);
        }

        /// <summary>
        /// Refreshing works only when the data source implements IDataSource; any other source,
        /// including a null one, throws InvalidOperationException.
        /// </summary>
        public void RefreshData(bool keepSelection, IEqualityComparer<TItem> equalityComparer)
        {
            if (DataSource is IDataSource ds)
            {
                // Copied before the refresh, so the comparison later uses the selection as it was
                // rather than the live collection.
                var selectedItemsBefore = ViewModel.SelectedItems.ToList();

                ds.RefreshData();
                if (keepSelection)
                {
                    // Items from the refreshed source are reselected when the comparer finds an
                    // equal one in the old selection, even if they are new instances, and old
                    // selections with no match are dropped. For example, if A and B were selected
                    // and the reload contains an item equal to A but none equal to B, only that
                    // reloaded A ends up selected.
                    var toSelects = ds.OfType<TItem>()
                        .Where(item => selectedItemsBefore.Contains(item, equalityComparer))
                        .ToList();
                    Select(toSelects);
                }
            }
            else
            {
                throw new InvalidOperationException(
                    "RefreshData is only support by IDataSource with assigned getDataFunc.");
            }
        }

        public async Task RefreshDataAsync(bool keepSelection, IEqualityComparer<TItem> equalityComparer, CancellationToken cancellationToken = default)
        {
            if (DataSource is IDataSource ds)
            {
                var selectedItemsBefore = ViewModel.SelectedItems.ToList();

                // ConfigureAwait(true) resumes on the captured context before the view model's
                // selection is changed.
                await ds.RefreshDataAsync(cancellationToken).ConfigureAwait(true);
                if (keepSelection)
                {
                    var toSelects = ds.OfType<TItem>()
                        .Where(item => selectedItemsBefore.Contains(item, equalityComparer))
                        .ToList();
                    Select(toSelects);
                }
            }
            else
            {
                throw new InvalidOperationException(
                    "RefreshData is only support by IDataSource with assigned getDataFunc.");
            }
        }

        /// <summary>
        /// The cast makes the call bind to the IEqualityComparer overload; without it, overload
        /// resolution would pick this more specific method again and recurse endlessly.
        /// </summary>
        public void RefreshData(bool keepSelection, TableListViewItemEqualityComparer<TItem> equalityComparer)
        {
            RefreshData(keepSelection, (IEqualityComparer<TItem>)equalityComparer);
        }
        /// <summary>
        /// Same cast as in the synchronous overload, so the call reaches the general
        /// IEqualityComparer version instead of itself.
        /// </summary>
        public Task RefreshDataAsync(bool keepSelection, TableListViewItemEqualityComparer<TItem> equalityComparer, CancellationToken cancellationToken = default) => RefreshDataAsync(keepSelection, (IEqualityComparer<TItem>)equalityComparer, cancellationToken);

        public Task SaveListViewLayoutForCurrentUserAsync() => SaveCurrentUserLayoutAsync();

        /// <summary>
        /// A source implementing IListDataSource removes the items itself, and its result is
        /// returned. Otherwise the source is cast to IList, which throws InvalidCastException if it
        /// is not one.
        /// </summary>
        public bool RemoveRange(IEnumerable<TItem> items)
        {
            if (DataSource is IListDataSource<TItem> listDataSource)
            {
                return listDataSource.RemoveRange(items);
            }

            var iList = (IList<TItem>)DataSource;
            var result = false;

            foreach (var item in items)
            {
                // The result becomes true as soon as the input has one element, whatever Remove
                // returns for that element; an empty input returns false.
                result = true;
                iList.Remove(item);
            }

            return result;
        }

        public void Select(IEnumerable<TItem> items) => _viewModel.Select(items);
        public void Select(TItem item) => _viewModel.Select(item);
        public void Select(Func<TItem, bool> predicate) => _viewModel.Select(predicate);

        public async Task LoadListViewLayoutAsync(
            ListViewLayoutKey listViewLayoutKey,
            BenutzerKey benutzerKey)
        {
            // Passes an empty default formatting string, so a stored layout without formats is
            // rebuilt with an empty one.
            await LoadListViewLayoutAsync(listViewLayoutKey, benutzerKey, string.Empty).ConfigureAwait(true);
        }

        public async Task LoadListViewLayoutAsync(
            ListViewLayoutKey listViewLayoutKey,
            BenutzerKey benutzerKey,
            string defaultFormattingString)
        {
            // The layout is fetched for the given owner, which need not be the current user.
            var gridLayout = await _tableListViewLayoutService.GetUserTableLayoutAsync(listViewLayoutKey,
                benutzerKey).ConfigureAwait(true);

            // When the stored layout has blank formats, it is rebuilt with the same columns and
            // the caller's default formatting string; a non-blank stored value always wins.
            if (string.IsNullOrWhiteSpace(gridLayout.Formats))
            {
                gridLayout = new GridLayout(gridLayout.Columns, defaultFormattingString);
            }


            var listViewLayout = new TableListViewLayout(listViewLayoutKey, gridLayout, benutzerKey);
            LoadListViewLayout(listViewLayout);
        }

        public async Task LoadListViewLayoutForCurrentUserAsync(ListViewLayoutKey listViewLayoutKey, string defaultFormattingString)
        {
            var currentUser = _userAccountService.CurrentUser;
            // With no logged-in user, only a trace message is written and the current layout stays
            // as it is.
            if (currentUser != null)
            {
                await LoadListViewLayoutAsync(listViewLayoutKey, currentUser.BenutzerKey, defaultFormattingString).ConfigureAwait(true);
            }
            else
            {
                System.Diagnostics.Trace.Write("Es ist kein Benutzer eingeloggt.");
            }
        }

        public async Task LoadListViewLayoutForCurrentUserAsync(
            ListViewLayoutKey listViewLayoutKey)
        {
            await LoadListViewLayoutForCurrentUserAsync(listViewLayoutKey, string.Empty).ConfigureAwait(true);
        }

        public void Add(TItem item) => Add(item, false);
        public void AddRange(IEnumerable<TItem> items)
        {
            // An IListDataSource adds the range itself. Otherwise the source must be an IList, and
            // the cast throws InvalidCastException if it is not.
            if (DataSource is IListDataSource<TItem> listDateSource)
            {
                listDateSource.AddRange(items);
            }
            else
            {
                var iList = (IList<TItem>)DataSource;
                // ToList evaluates the input first, so a lazy query over the same list is not
                // enumerated while the list is being changed.
                foreach (var item in items.ToList())
                {
                    iList.Add(item);
                }
            }
        }
        /// <summary>
        /// This path always casts the source to IList, even when the source implements
        /// IListDataSource.
        /// </summary>
        public void Add(TItem item, bool selectItemAfterAdd)
        {
            ((IList<TItem>)DataSource).Add(item);
            if (selectItemAfterAdd)
            {
                // The selection is replaced by clearing and adding rather than through Select,
                // leaving the new item as the only selected one.
                ViewModel.SelectedItems.Clear();
                ViewModel.SelectedItems.Add(item);
            }
        }

        public bool Remove(TItem item)
        {
            return  ((IList<TItem>)DataSource).Remove(item);
        }

#pragma warning disable CS0618
        /// <summary>
        /// The string key becomes a ListViewLayoutKey with an empty second part and is loaded for
        /// the current user. SaveLayoutAsync ignores its key and saves under the key the view model
        /// currently holds.
        /// </summary>
        public Task LoadLayoutAsync(string key) => LoadListViewLayoutForCurrentUserAsync(new ListViewLayoutKey(key, ""));
        public Task SaveLayoutAsync(string key) => SaveCurrentUserLayoutAsync();
#pragma warning restore CS0618
    }
}
