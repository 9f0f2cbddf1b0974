/*
 * A command that forwards every execution to the controller's ResetLayoutToDefault and ignores its
 * parameter.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor;

internal sealed class ResetLayoutToDefaultCommand : CommandBase
{
    private readonly ListViewEditorController _controller;

    public ResetLayoutToDefaultCommand(ListViewEditorController controller)
        : base(null)
    {
        this._controller = controller;
    }

    public override void Execute(object parameter)
    {
        _controller.ResetLayoutToDefault();
    }
}
