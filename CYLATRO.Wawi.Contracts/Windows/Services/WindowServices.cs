using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.Contracts.FileSystem;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Windows.Contracts.Dialoge;

namespace CYLATRO.Wawi.Contracts.Windows.Services;

/// <summary>
/// Registers the WPF window services; the program's start calls it when it runs with a UI.
/// </summary>
public static class WindowServices
{
    public static void Register(ITypeRegistrar typeRegistrar)
    {
        typeRegistrar.RegisterTypeInstance<IDialogWindowService>(new DialogWindowService());
        typeRegistrar.RegisterTypeInstance<IMessageWindowService>(new MessageWindowService());
        typeRegistrar.RegisterType<IWindowService, WindowService>();
        typeRegistrar.RegisterType<IFileSaveDialogService, FileSaveDialogService>();
    }
}
