// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Mvvm;

public class AsyncCommand : AsyncCommand<object>
{
    public AsyncCommand(Func<Task> execute, Func<bool> canExecute = null)
        : base(_ => execute(), canExecute == null ? null : _ => canExecute())
    {
    }
}
