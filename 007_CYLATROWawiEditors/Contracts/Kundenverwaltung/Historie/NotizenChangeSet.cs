/*
 * Snapshot of unsaved note changes, as HistorieModelBase.GetUncommittedChanges builds it from
 * copies of its three lists.
 */
namespace CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

/// <summary>
/// Note changes not stored yet: added, changed and removed notes.
/// </summary>
public sealed class NotizenChangeSet
{
    /// <summary>
    /// Shared instance with three empty lists, so IsEmpty is true for it.
    /// </summary>
    public static NotizenChangeSet Empty { get; } = new([], [], []);

    public NotizenChangeSet(IReadOnlyList<NotizModel> added, IReadOnlyList<NotizModel> changed, IReadOnlyList<NotizModel> removed)
    {
        Added = added;
        Changed = changed;
        Removed = removed;
    }

    public IReadOnlyList<NotizModel> Added { get; }

    public IReadOnlyList<NotizModel> Changed { get; }

    public IReadOnlyList<NotizModel> Removed { get; }

    /// <summary>
    /// True only when all three lists are empty; a single removal alone counts as a change.
    /// </summary>
    public bool IsEmpty => Added.Count == 0 && Changed.Count == 0 && Removed.Count == 0;
}
