namespace CYLATRO.Wawi.Style.Behaviors.TableView;

/// <summary>
/// The grid drag-and-drop base under the name the style library's callers import; the logic is
/// CYLATRO.Framework.UI.WPF.Behaviors.TableView.GridControlDragDropManagerWithDataContextBase.
/// </summary>
public abstract class GridControlDragDropManagerWithDataContextBase<TContext> : CYLATRO.Framework.UI.WPF.Behaviors.TableView.GridControlDragDropManagerWithDataContextBase<TContext>
    where TContext : class
{
}
