// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Data.Async.Helpers;

/// <summary>A row handed out by an instant-feedback source; it wraps the original row.</summary>
public class ReadonlyThreadSafeProxyForObjectFromAnotherThread
{
    public ReadonlyThreadSafeProxyForObjectFromAnotherThread(object originalRow) => OriginalRow = originalRow;

    public object OriginalRow { get; }

    public static object ExtractOriginalRow(object row) => row is ReadonlyThreadSafeProxyForObjectFromAnotherThread proxy ? proxy.OriginalRow : row;
}
