namespace CYLATRO.Shared.ChangeTracking;

public static class ChangeSetExtensions
{
    /// <summary>
    /// True when the change set holds no added, modified or deleted item.
    /// </summary>
    public static bool IsEmpty<T>(this IChangeSet<T> changeSet) => !changeSet.HasChanges;
}
