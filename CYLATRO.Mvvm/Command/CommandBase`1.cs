namespace CYLATRO.Mvvm.Command;

/// <summary>
/// Command with a typed parameter. A parameter of another type counts as default(T).
/// </summary>
public abstract class CommandBase<T> : CommandBase
{
    protected CommandBase(bool? useCommandManager = null)
        : base(useCommandManager)
    {
    }

    public virtual bool CanExecute(T parameter) => true;

    public abstract void Execute(T parameter);

    public sealed override bool CanExecute(object parameter) => CanExecute(Cast(parameter));

    public sealed override void Execute(object parameter) => Execute(Cast(parameter));

    private static T Cast(object parameter) => parameter is T typed ? typed : default;
}
