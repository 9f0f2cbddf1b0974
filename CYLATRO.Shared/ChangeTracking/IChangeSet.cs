namespace CYLATRO.Shared.ChangeTracking;

/// <summary>
/// The items added, modified and deleted since tracking started.
/// </summary>
public interface IChangeSet<out T>
{
    IEnumerable<T> AddedItems { get; }

    IEnumerable<T> ModifiedItems { get; }

    IEnumerable<T> DeletedItems { get; }

    bool HasChanges { get; }
}
