/*
 * Holds the dialog's title and text; both setters store through the base class's SetField.
 */
using CYLATRO.Mvvm.ViewModels;

namespace CYLATRO.Wawi.Editors.Historie.InfoDialog;

internal class InfoDialogViewModel : DeprecatedViewModelBase
{
    private string _title;
    public string Title
    {
        get => _title;
        set => SetField(ref _title, value);
    }

    private string _info;
    public string Info
    {
        get => _info;
        set => SetField(ref _info, value);
    }
}
