using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CYLATRO.Shared.Patterns.Observable;

/// <summary>
/// Base of objects that tell bindings about changed properties.
/// </summary>
public abstract class ObservableObject : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Sets the field and raises PropertyChanged when the value differs; returns whether it changed.
    /// </summary>
    protected virtual bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
    {
        if (EqualityComparer<T>.Default.Equals(field, value))
        {
            return false;
        }

        field = value;
        RaisePropertyChanged(propertyName);
        return true;
    }

    protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    protected void RaisePropertiesChanged(params string[] propertyNames)
    {
        foreach (var propertyName in propertyNames)
        {
            RaisePropertyChanged(propertyName);
        }
    }
}
