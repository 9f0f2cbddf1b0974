namespace CYLATRO.Framework.UI.WPF.Behaviors;

/// <summary>
/// Follows the data context of an element: a context of type TContext that arrives is reported
/// attached, the one it replaces detached first (other types count as no context).
/// </summary>
internal sealed class DataContextTracker<TContext>(Action<TContext> attached, Action<TContext> detached)
    where TContext : class
{
    public TContext Current { get; private set; }

    public void Set(object dataContext)
    {
        var context = dataContext as TContext;
        if (ReferenceEquals(context, Current))
        {
            return;
        }

        var old = Current;
        Current = null;
        if (old != null)
        {
            detached(old);
        }

        Current = context;
        if (context != null)
        {
            attached(context);
        }
    }
}
