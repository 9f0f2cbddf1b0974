/*
 * Holds the data source and the current selection of a table list for one item type, and reports
 * selection changes. The selection collection is watched through its CollectionChanged event.
 * Whenever SelectedItems is replaced, the handler moves from the old collection to the new one,
 * and each change raises ItemSelectionChanged with a copy of the selection plus a HasSelectedItems
 * notification. Select replaces the whole selection in place. SaveLayout only raises
 * SaveCurrentLayoutRequested and leaves the actual save to its subscriber.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using DevExpress.Xpf.Core;
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.ListView.Contracts.TableListView;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.ListView.TableListView
{
    internal sealed class TableListViewModel<TItem> : TableListViewModelBase, ITableListViewModel<TItem>
    {
        #region Fields
        private IEnumerable<TItem> _dataSource;
        private IList<TItem> _selectedItems;
        #endregion

        #region Events

        public event EventHandler SaveCurrentLayoutRequested;

        #endregion

        #region Constructors

        /// <summary>
        /// Assigning through the SelectedItems property rather than the field attaches the change
        /// handler to the initial collection. A null command set leaves RemoveSelectedItemsCommand
        /// null.
        /// </summary>
        public TableListViewModel(TableListViewCommands commands, IUserAccountService userAccountService) : base(
            commands, userAccountService)
        {
            SelectedItems = new ObservableCollectionCore<TItem>();
            RemoveSelectedItemsCommand = commands?.RemoveSelectedItemsCommand;
        }
        #endregion

        #region Methods

        private void HandleSelectedItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Subscribers receive a copy of the selection, so later changes to the live collection
            // do not alter the arguments they hold.
            RaiseItemSelectionChanged(new SelectionChangedEventArgs<TItem>(_selectedItems.ToList()));

            RaisePropertyChanged(nameof(HasSelectedItems));
        }

        private void RaiseItemSelectionChanged(SelectionChangedEventArgs<TItem> e)
        {
            ItemSelectionChanged?.Invoke(this, e);
        }

        private void SuspendCollectionChangesFor(INotifyCollectionChanged selectedItems)
        {
            selectedItems.CollectionChanged -= HandleSelectedItemsChanged;
        }

        /// <summary>
        /// Detaching first means the handler is attached exactly once, even if this runs twice for
        /// the same collection.
        /// </summary>
        private void ResumeCollectionChangesFor(INotifyCollectionChanged selectedItems)
        {
            SuspendCollectionChangesFor(selectedItems);
            selectedItems.CollectionChanged += HandleSelectedItemsChanged;
        }

        /// <summary>
        /// The view model does no saving itself; the controller's subscriber reads the key, owner
        /// and layout from it and stores them.
        /// </summary>
        internal override void SaveLayout()
        {            
            SaveCurrentLayoutRequested?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region Properties

        public IEnumerable<TItem> DataSource
        {
            get => _dataSource;
            internal set
            {
                // RaiseDataSourceChanged runs only when SetField reports a new value.
                if (SetField(ref _dataSource, value))
                {
                    _dataSource = value;
                    RaiseDataSourceChanged();
                }
            }
        }

        public IList<TItem> SelectedItems
        {
            get => _selectedItems;
            set
            {
                // A null selection is rejected, so GetSelectedItems and Select can rely on a
                // collection being present after construction.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                var oldSelectedItems = _selectedItems;
                // The old collection loses the handler so it no longer raises selection events.
                // Both collections are cast to INotifyCollectionChanged, which throws
                // InvalidCastException for a list that does not implement it.
                if (SetField(ref _selectedItems, value))
                {
                    if (oldSelectedItems != null)
                    {
                        SuspendCollectionChangesFor((INotifyCollectionChanged)oldSelectedItems);
                    }

                    if (_selectedItems != null)
                    {
                        ResumeCollectionChangesFor((INotifyCollectionChanged)_selectedItems);
                    }

                    RaisePropertyChanged(nameof(HasSelectedItems));
                }
            }
        }
        public ICommand RemoveSelectedItemsCommand { get; }

        public bool HasSelectedItems
        {
            get
            {
                if (SelectedItems == null)
                {
                    return false;
                }

                return SelectedItems.Any();
            }
        }

        internal override INotifyCollectionChanged SelectedItemsCollection => (INotifyCollectionChanged)SelectedItems;

        #endregion



        #region Implementation of ITableListViewModel

        public string DisplayName { get; set; }

        public void SelectFirst()
        {
            // Does nothing when there is no data source or it is empty; otherwise the first item
            // becomes the only selected item.
            if (DataSource != null && DataSource.Any())
            {
                Select(DataSource.First());
            }
        }

        #endregion
        #region Implementation of ISelectionModel<TItem>

        public event EventHandler<SelectionChangedEventArgs<TItem>> ItemSelectionChanged;

        #endregion

        #region Overrides of TableListViewModelBase

        public override TDataSource GetDataSource<TDataSource>()
        {
            // Returns null when the data source is not of the requested type.
            return DataSource as TDataSource;
        }

        #endregion

        #region Overrides of TableListViewModelBase

        public override IList<object> GetSelectedItems()
        {
            return SelectedItems.Cast<object>().ToList();
        }

        #endregion

        public void Select(IEnumerable<TItem> items)
        {
            // The preferred collection type is updated between BeginUpdate and EndUpdate, so the
            // clear and the new items are applied as one batch. The input is materialised with
            // ToList first.
            if (_selectedItems is ObservableCollectionCore<TItem> selection)
            {
                selection.BeginUpdate();
                selection.Clear();
                selection.Assign(items.ToList());
                selection.EndUpdate();
            }
            else 
            { 
                IList<TItem> iList = _selectedItems;
                // A plain ObservableCollection is cleared and refilled item by item, so the change
                // handler runs once per change; any other collection type throws
                // InvalidOperationException.
                if (iList is ObservableCollection<TItem> oc)
                {
                    oc.Clear();
                    items.ForEach((item) => oc.Add(item));
                }
                else
                {
                    throw new InvalidOperationException("SelectedItems sollten eine bekannte Implementierung + INotifyCollectionChange sein. Welcher Typ wird hier genutzt?");
                }
            }	
        }

        /// <summary>
        /// Goes through the sequence overload, so selecting one item replaces the whole selection.
        /// </summary>
        public void Select(TItem item) => Select(item.Yield());

        /// <summary>
        /// Selects every data source item that matches the predicate; items outside the data source
        /// cannot be selected this way.
        /// </summary>
        public void Select(Func<TItem, bool> predicate) => Select(DataSource.Where(predicate));
    }
}
