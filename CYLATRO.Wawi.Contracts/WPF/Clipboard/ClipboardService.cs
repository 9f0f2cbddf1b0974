namespace CYLATRO.WPF.Clipboard
{
    /// <summary>
    /// The system clipboard of WPF. A clipboard held by another program makes SetData throw a
    /// COMException; callers retry.
    /// </summary>
    public sealed class ClipboardService : IClipboardService
    {
        public void SetData(string format, object data)
        {
            System.Windows.Clipboard.SetData(format, data);
        }
    }
}
