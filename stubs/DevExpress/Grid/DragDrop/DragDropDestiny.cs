// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Xpf.Grid.DragDrop;

public enum DragDropDestiny
{
    None,
    Allowed,
    Prohibited,
    ExecutionNotAllowed,
    NoDrop,
    Inside,
    Move,
    Copy,
    MoveToGroup,
    AddToGroup
}
