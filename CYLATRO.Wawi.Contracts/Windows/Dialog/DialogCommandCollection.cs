using System.Collections.ObjectModel;

namespace CYLATRO.Wawi.Contracts.Windows.Dialog;

/// <summary>
/// The buttons of a dialog, in the order they are shown.
/// </summary>
public class DialogCommandCollection : ObservableCollection<IDialogCommandViewModel>
{
    public void AddRange(IEnumerable<IDialogCommandViewModel> commands)
    {
        foreach (var command in commands ?? Enumerable.Empty<IDialogCommandViewModel>())
        {
            Add(command);
        }
    }
}
