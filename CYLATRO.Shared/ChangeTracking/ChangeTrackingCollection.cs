using System.Collections.ObjectModel;
using System.ComponentModel;

namespace CYLATRO.Shared.ChangeTracking;

/// <summary>
/// Observable collection that records which items were added, removed or changed while tracking
/// is on. An item counts as modified when it raises PropertyChanged or reports IsChanged.
/// Removing an item added in the same session forgets it; re-adding a deleted item restores it.
/// </summary>
public class ChangeTrackingCollection<T> : ObservableCollection<T>, IChangeTracker<T>
{
    private readonly List<T> _added = new();
    private readonly List<T> _deleted = new();
    private readonly List<T> _modified = new();
    private bool _tracking = true;

    public ChangeTrackingCollection()
    {
    }

    /// <summary>
    /// The given items are the untracked start state.
    /// </summary>
    public ChangeTrackingCollection(IEnumerable<T> items)
    {
        foreach (var item in items ?? Enumerable.Empty<T>())
        {
            AddUntracked(item);
        }
    }

    public void SuspendTracking() => _tracking = false;

    public void StartTracking() => _tracking = true;

    /// <summary>
    /// Adds an item as part of the start state, so it is no change.
    /// </summary>
    public void AddUntracked(T item)
    {
        var tracking = _tracking;
        _tracking = false;
        try
        {
            Add(item);
        }
        finally
        {
            _tracking = tracking;
        }
    }

    public IChangeSet<T> GetChangeSet()
    {
        var modified = _modified
            .Concat(this.Where(x => x is IChangeTrackable { IsChanged: true }))
            .Where(x => !_added.Contains(x) && !_deleted.Contains(x))
            .Distinct();
        return new ChangeSet<T>(_added, modified, _deleted);
    }

    /// <summary>
    /// Forgets all recorded changes; the current items become the start state.
    /// </summary>
    public void AcceptChanges()
    {
        foreach (var trackable in this.OfType<IChangeTrackable>())
        {
            trackable.AcceptChanges();
        }

        _added.Clear();
        _deleted.Clear();
        _modified.Clear();
    }

    protected override void InsertItem(int index, T item)
    {
        base.InsertItem(index, item);
        Attach(item);
        if (_tracking)
        {
            if (!_deleted.Remove(item))
            {
                _added.Add(item);
            }
        }
    }

    protected override void RemoveItem(int index)
    {
        var item = this[index];
        base.RemoveItem(index);
        Detach(item);
        if (_tracking)
        {
            Forget(item);
        }
    }

    protected override void SetItem(int index, T item)
    {
        var old = this[index];
        base.SetItem(index, item);
        Detach(old);
        Attach(item);
        if (_tracking)
        {
            Forget(old);
            if (!_deleted.Remove(item))
            {
                _added.Add(item);
            }
        }
    }

    protected override void ClearItems()
    {
        var items = this.ToList();
        base.ClearItems();
        foreach (var item in items)
        {
            Detach(item);
            if (_tracking)
            {
                Forget(item);
            }
        }
    }

    private void Forget(T item)
    {
        _modified.Remove(item);
        if (!_added.Remove(item))
        {
            _deleted.Add(item);
        }
    }

    private void Attach(T item)
    {
        if (item is INotifyPropertyChanged notifying)
        {
            notifying.PropertyChanged += OnItemPropertyChanged;
        }
    }

    private void Detach(T item)
    {
        if (item is INotifyPropertyChanged notifying)
        {
            notifying.PropertyChanged -= OnItemPropertyChanged;
        }
    }

    private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // The IsChanged flag of a trackable reports a change, it is none itself.
        if (_tracking && e.PropertyName != nameof(IChangeTrackable.IsChanged) && sender is T item && !_modified.Contains(item))
        {
            _modified.Add(item);
        }
    }
}
