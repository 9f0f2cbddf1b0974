/*
 * Writes to the clipboard and retries when a write fails with a COM error. Text goes through the
 * WPF clipboard and other data goes through the injected clipboard service. Both writes use
 * TryWrite with three attempts and a 100 ms pause between attempts.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using CYLATRO.WPF.Clipboard;
using log4net;

namespace CYLATRO.Wawi.ListView.Clipboard;

internal sealed class SafeClipboardWriter : ISafeClipboardWriter
{
    private static readonly ILog Logger = LogManager.GetLogger(typeof(SafeClipboardWriter));

    public const int DefaultRetryCount = 3;
    public const int DefaultRetryDelayMs = 100;

    private readonly IClipboardService _clipboardService;

    public SafeClipboardWriter(IClipboardService clipboardService)
    {
        _clipboardService = clipboardService;
    }

    public void SetText(string text)
    {
        TryWrite(() => System.Windows.Clipboard.SetText(text),
            DefaultRetryCount, DefaultRetryDelayMs, Thread.Sleep, Logger);
    }

    public void SetData(string format, object data)
    {
        TryWrite(() => _clipboardService.SetData(format, data),
            DefaultRetryCount, DefaultRetryDelayMs, Thread.Sleep, Logger);
    }

    internal static bool TryWrite(Action write, int retryCount, int retryDelayMs, Action<int> sleep, ILog log)
    {
        // Only COMException is retried, and any other exception leaves at once. A retryCount of
        // zero or less returns false without writing.
        for (var attempt = 1; attempt <= retryCount; attempt++)
        {
            try
            {
                write();
                return true;
            }
            catch (COMException ex)
            {
                if (attempt == retryCount)
                {
                    log?.Warn("Clipboard write failed after retries; giving up.", ex);
                    return false;
                }
                // No sleep follows the last attempt, so the defaults wait at most 200 ms in total
                // before giving up.
                sleep(retryDelayMs);
            }
        }

        return false;
    }
}
