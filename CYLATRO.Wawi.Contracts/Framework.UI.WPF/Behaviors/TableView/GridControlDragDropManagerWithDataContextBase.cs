/*
 * Base for DevExpress grid drag-and-drop managers that need the grid's typed view model. On attach
 * it runs a one-time hook, lets the subclass register events, then subscribes to the grid's
 * DataContextChanged and hands the context to a DataContextTracker. Detach undoes these steps in
 * reverse order and clears the tracker first, so OnDataContextDetached still receives the last
 * context.
 */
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
    private readonly DataContextTracker<TContext> _dataContext;
    private bool _hookedUp;

    protected GridControlDragDropManagerWithDataContextBase()
    {
        _dataContext = new DataContextTracker<TContext>(c => OnDataContextAttached(c), c => OnDataContextDetached(c));
    }

    public TContext AssociatedDataContext => _dataContext.Current;

    /// <summary>
    /// Null when the manager is attached to something other than a GridControl; the hooks then
    /// receive null and no data context is tracked.
    /// </summary>
    protected GridControl AssociatedGridControl => AssociatedObject as GridControl;

    protected override void OnAttached()
    {
        base.OnAttached();
        var control = AssociatedGridControl;
        if (!_hookedUp)
        {
            _hookedUp = true;
            // _hookedUp is never reset, so a manager that is detached and attached again skips
            // this call.
            OnFirstHookUp(control);
        }

        RegisterForEvents(control);
        if (control != null)
        {
            control.DataContextChanged += OnGridDataContextChanged;
            // Picks up a context that is already set, since DataContextChanged only reports later
            // changes.
            _dataContext.Set(control.DataContext);
        }
    }

    protected override void OnDetaching()
    {
        var control = AssociatedGridControl;
        if (control != null)
        {
            control.DataContextChanged -= OnGridDataContextChanged;
        }

        // Runs before UnRegisterFromEvents, so the subclass sees the context detached while its
        // event handlers are still in place.
        _dataContext.Set(null);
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
        _dataContext.Set(e.NewValue);
    }
}
