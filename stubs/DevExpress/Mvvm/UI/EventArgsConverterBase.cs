// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Mvvm.UI;

/// <summary>Turns an event's arguments into a command parameter.</summary>
public abstract class EventArgsConverterBase<TArgs> : IEventArgsConverter
{
    protected abstract object Convert(object sender, TArgs args);

    object IEventArgsConverter.Convert(object sender, object args) => args is TArgs typed ? Convert(sender, typed) : null;
}
