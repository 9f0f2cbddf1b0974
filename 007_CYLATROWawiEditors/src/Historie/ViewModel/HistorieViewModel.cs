/*
 * Top-level view model of the Historie editor. It bundles the injected filter settings and note
 * commands with a list view model created in the constructor, plus IsEnabled, IsReadOnly and the
 * note currently being edited. Each settable property is stored through SetField.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Editors.Historie.Commands;
using CYLATRO.Wawi.Editors.Historie.ViewModel.Filter;
using CYLATRO.Wawi.Editors.Historie.ViewModel.Items;

namespace CYLATRO.Wawi.Editors.Historie.ViewModel;

internal class HistorieViewModel : WawiViewModelBase
    {
        private NotizViewModel _editedNotiz;
        private HistorieListViewModel _list;
        private bool _isEnabled;
        private bool _isReadOnly;

        public HistorieViewModel(FilterSettingsViewModel filterSettings, NotizCommands notizCommands)
        {
            this.Commands = notizCommands;
            // The list starts without entries or a view; its Init must run before EntriesView or
            // SearchText is used.
            this.List = new HistorieListViewModel();
            FilterSettings = filterSettings;
        }

        public FilterSettingsViewModel FilterSettings { get; }
        public NotizCommands Commands { get; }

        public bool IsEnabled { get => _isEnabled; set => SetField(ref _isEnabled, value); }
        public bool IsReadOnly { get => _isReadOnly; set => SetField(ref _isReadOnly, value); }
        public HistorieListViewModel List
        {
            get => _list;
            set => SetField(ref _list, value);
        }

        public NotizViewModel EditedNotiz
        {
            get => _editedNotiz;
            set => SetField(ref _editedNotiz, value);
        }
    }
