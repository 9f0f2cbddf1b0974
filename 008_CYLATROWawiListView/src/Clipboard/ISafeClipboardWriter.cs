/*
 * Writes text, or data in a named format, to the clipboard.
 */
namespace CYLATRO.Wawi.ListView.Clipboard;

internal interface ISafeClipboardWriter
{
    void SetText(string text);
    void SetData(string format, object data);
}
