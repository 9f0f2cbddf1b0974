using System.Windows;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.DragDrop;

namespace CYLATRO.Framework.UI.WPF.Behaviors.TableView;

using GridControl = DevExpress.Xpf.Grid.GridControl;

/// <summary>
/// Drag-and-drop manager of a grid that follows the grid's data context like
/// BehaviorWithDataContextBase: OnFirstHookUp on the first attach, RegisterForEvents /
/// UnRegisterFromEvents on attach and detach, OnDataContextAttached/Detached as the context of
/// type TContext comes and goes.
/// </summary>
public abstract class GridControlDragDropManagerWithDataContextBase<TContext> : GridDragDropManager
    where TContext : class
{
    private bool _hookedUp;

    public TContext AssociatedDataContext { get; private set; }

    protected GridControl AssociatedGridControl => AssociatedObject as GridControl;

    protected override void OnAttached()
    {
        base.OnAttached();
        var control = AssociatedGridControl;
        if (!_hookedUp)
        {
            _hookedUp = true;
            OnFirstHookUp(control);
        }

        RegisterForEvents(control);
        if (control != null)
        {
            control.DataContextChanged += OnGridDataContextChanged;
            SetDataContext(control.DataContext as TContext);
        }
    }

    protected override void OnDetaching()
    {
        var control = AssociatedGridControl;
        if (control != null)
        {
            control.DataContextChanged -= OnGridDataContextChanged;
        }

        SetDataContext(null);
        UnRegisterFromEvents(control);
        base.OnDetaching();
    }

    protected virtual void OnFirstHookUp(GridControl control)
    {
    }

    protected virtual void RegisterForEvents(GridControl control)
    {
    }

    protected virtual void UnRegisterFromEvents(GridControl control)
    {
    }

    protected abstract void OnDataContextAttached(TContext attachedContext);

    protected abstract void OnDataContextDetached(TContext detachedContext);

    private void OnGridDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        SetDataContext(e.NewValue as TContext);
    }

    private void SetDataContext(TContext context)
    {
        if (ReferenceEquals(context, AssociatedDataContext))
        {
            return;
        }

        var old = AssociatedDataContext;
        AssociatedDataContext = null;
        if (old != null)
        {
            OnDataContextDetached(old);
        }

        AssociatedDataContext = context;
        if (context != null)
        {
            OnDataContextAttached(context);
        }
    }
}
