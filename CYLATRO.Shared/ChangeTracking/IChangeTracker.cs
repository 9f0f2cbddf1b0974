namespace CYLATRO.Shared.ChangeTracking;

/// <summary>
/// A collection that records which of its items were added, modified and deleted.
/// </summary>
public interface IChangeTracker<out T>
{
    IChangeSet<T> GetChangeSet();
}
