/*
 * Fixed snapshot of added, modified and deleted items; each sequence is copied into a list at
 * construction, and null becomes an empty list.
 */
namespace CYLATRO.Shared.ChangeTracking;

public class ChangeSet<T> : IChangeSet<T>
{
    public ChangeSet(IEnumerable<T> addedItems, IEnumerable<T> modifiedItems, IEnumerable<T> deletedItems)
    {
        AddedItems = (addedItems ?? Enumerable.Empty<T>()).ToList();
        ModifiedItems = (modifiedItems ?? Enumerable.Empty<T>()).ToList();
        DeletedItems = (deletedItems ?? Enumerable.Empty<T>()).ToList();
    }

    /// <summary>
    /// Each access builds a new instance with three empty lists.
    /// </summary>
    public static ChangeSet<T> Empty => new(null, null, null);

    public IEnumerable<T> AddedItems { get; }

    public IEnumerable<T> ModifiedItems { get; }

    public IEnumerable<T> DeletedItems { get; }

    public bool HasChanges => AddedItems.Any() || ModifiedItems.Any() || DeletedItems.Any();
}
