namespace CYLATRO.WPF.Clipboard
{
    /// <summary>
    /// Writes to the system clipboard.
    /// </summary>
    public interface IClipboardService
    {
        void SetData(string format, object data);
    }
}
