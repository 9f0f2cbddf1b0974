// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Data;

/// <summary>The grid's data layer; plain lists are never in server mode here.</summary>
public class DataControllerBase
{
    public bool IsServerMode { get; protected set; }
    public event EventHandler Refreshed;
    public bool IsRowLoaded(int rowHandle) => true;
    public void EnsureRowLoaded(int rowHandle, OperationCompleted completed) => completed?.Invoke(null);
    public int GetVisibleIndex(int controllerRow) => controllerRow;
    public bool IsValidControllerRowHandle(int controllerRow) => controllerRow >= 0;
}
