/*
 * Observable base whose IsChanged flag turns true on the first SetField call that reports a change
 * and stays true until AcceptChanges resets it.
 */
using System.Runtime.CompilerServices;
using CYLATRO.Shared.Patterns.Observable;

namespace CYLATRO.Shared.ChangeTracking;

/// <summary>
/// Observable object that marks itself changed whenever a property set through SetField changes.
/// </summary>
public abstract class ChangeTrackableBase : ObservableObject, IChangeTrackable
{
    private bool _isChanged;

    public bool IsChanged
    {
        get => _isChanged;
        private set
        {
            // IsChanged is raised only when the flag flips, so repeated edits notify once.
            if (_isChanged != value)
            {
                _isChanged = value;
                base.RaisePropertyChanged(nameof(IsChanged));
            }
        }
    }

    protected override bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
    {
        // When the base SetField returns false, the flag is left as it is.
        if (!base.SetField(ref field, value, propertyName))
        {
            return false;
        }

        IsChanged = true;
        return true;
    }

    public virtual void AcceptChanges()
    {
        IsChanged = false;
    }
}
