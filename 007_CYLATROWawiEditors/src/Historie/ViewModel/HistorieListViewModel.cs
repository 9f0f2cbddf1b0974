/*
 * Holds the history entries in an ObservableCollection and exposes them through the default
 * collection view, sorted newest first and filtered by SearchText. Init creates both the
 * collection and the view, so EntriesView is null until Init has run. Add and Remove marshal their
 * changes to the UI thread through ExecuteAction.OnUIThread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.Editors.Historie.ViewModel.Items;

namespace CYLATRO.Wawi.Editors.Historie.ViewModel;

internal class HistorieListViewModel : DeprecatedViewModelBase
    {
        private ObservableCollection<IHistoryItemViewModel> _entries;
        private string _searchText;

        public ICollectionView EntriesView { get; private set; }

        public string SearchText
        {
            get => _searchText;
            set
            {
                if (SetField(ref _searchText, value))
                {
                    // Only when SetField reports a change does the view rerun FilterEntry over all
                    // entries.
                    this.EntriesView.Refresh();
                }
            }
        }

        /// <summary>
        /// Returns an empty sequence before Init. Afterwards it reads the live collection, so it
        /// includes notes that the search filter hides.
        /// </summary>
        public IEnumerable<NotizViewModel> Notizen => this._entries?.OfType<NotizViewModel>() ?? Enumerable.Empty<NotizViewModel>();

        internal void Init(IEnumerable<IHistoryItemViewModel> initialEntries)
        {
            ExecuteAction.OnUIThread(() =>
            {
                _entries = new ObservableCollection<IHistoryItemViewModel>();
                EntriesView = CollectionViewSource.GetDefaultView(_entries);
                EntriesView.SortDescriptions.Add(new SortDescription(nameof(IHistoryItemViewModel.CreatedAt), ListSortDirection.Descending));
                EntriesView.Filter = this.FilterEntry;

                foreach (var entry in initialEntries)
                {
                    _entries.Add(entry);
                }
            });
        }

        internal void Add(NotizViewModel notizVm)
        {
            ExecuteAction.OnUIThread(() =>
            {
                this._entries.Add(notizVm);
            });
        }

        internal void Remove(NotizViewModel notizVm)
        {
            ExecuteAction.OnUIThread(() =>
            {
                _entries.Remove(notizVm);
            });
        }

        private bool FilterEntry(object obj)
        {
            if (obj is not IHistoryItemViewModel item)
            {
                return false;
            }

            // A blank or whitespace-only search shows every entry. Otherwise an entry matches if
            // its text contains the search as a case-insensitive substring in the current culture;
            // for example, the search abc keeps the text xABCy because IndexOf returns 1.
            if (string.IsNullOrWhiteSpace(_searchText))
            {
                return true;
            }

            // An entry with a null text never matches a non-blank search.
            return item.Text is not null && CultureInfo.CurrentCulture.CompareInfo.IndexOf(item.Text, _searchText, CompareOptions.IgnoreCase) >= 0;
        }

        /// <summary>
        /// Only notes are checked, and the result is false before Init.
        /// </summary>
        internal bool HasItemsInEditMode => _entries is not null && Notizen.Any(x => x.EditModeEnabled);
    }
