namespace CYLATRO.Shared.ChangeTracking;

/// <summary>
/// An object that knows whether it was changed since its changes were last accepted.
/// </summary>
public interface IChangeTrackable
{
    bool IsChanged { get; }

    void AcceptChanges();
}
