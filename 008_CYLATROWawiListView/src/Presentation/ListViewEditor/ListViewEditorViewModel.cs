/*
 * Holds the bindable state of the editor dialog: the column editor's view model, the commands, the
 * selectable users, the selected user and whether other users may be chosen. Only the controller
 * can set these values, because the setters are internal.
 */
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Wawi.ListView.Presentation.ListViewEditor.ColumnEditor;

namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor;

internal sealed class ListViewEditorViewModel : DeprecatedViewModelBase
{
    private BenutzerSelectionViewModel _currentSelectedUser;
    private IDataSource<BenutzerSelectionViewModel> _availableUsers;
    private bool _isCurrentUserAllowedToSelectOtherUsers;

    public ListViewEditorViewModel(ColumnEditorViewModel columnEditorViewModel, ListViewEditorCommands commands)
    {
        ColumnEditorViewModel = columnEditorViewModel;
        Commands = commands;
    }

    public ColumnEditorViewModel ColumnEditorViewModel { get; }
    public ListViewEditorCommands Commands { get;  }
    public IDataSource<BenutzerSelectionViewModel> AvailableUsers
    {
        get => _availableUsers;
        internal set => SetField(ref _availableUsers, value);
    }

    public BenutzerSelectionViewModel CurrentSelectedUser
    {
        get => _currentSelectedUser;
        // Raises PropertyChanged on every assignment, even when the same value is assigned again.
        // ChangeCurrentUser relies on this to make the bound selector revert after a cancelled
        // switch.
        internal set
        {
            _currentSelectedUser = value;
            RaisePropertyChanged();
        }
    }

    public bool IsCurrentUserAllowedToSelectOtherUsers
    {
        get => _isCurrentUserAllowedToSelectOtherUsers;
        internal set => SetField(ref _isCurrentUserAllowedToSelectOtherUsers, value);
    }
}
