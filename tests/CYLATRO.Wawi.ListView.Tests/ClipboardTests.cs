/*
 * Checks two clipboard helpers: ClipboardValueFormatter, which turns numeric cells into plain
 * numbers of the current culture, and SafeClipboardWriter, which retries a write that throws
 * COMException after a pause.
 */
using System.Globalization;
using System.Runtime.InteropServices;
using CYLATRO.Wawi.ListView.Clipboard;
using CYLATRO.Wawi.ListView.GridControlBehavior;

namespace CYLATRO.Wawi.ListView.Tests;

/// <summary>
/// J9: copying cell values to the clipboard.
/// </summary>
public class ClipboardTests
{
    /// <summary>
    /// Under de-DE, "1.234,50" loses its group separator but keeps the decimal comma; an
    /// object-typed cell is judged by its value 7; text with a unit and non-numeric field types are
    /// not formatted and yield null.
    /// </summary>
    [Theory]
    [InlineData("1.234,50", typeof(decimal), null, "1234,50")]
    [InlineData("7", typeof(object), 7, "7")]
    [InlineData("12 kg", typeof(decimal), null, null)]
    [InlineData("5", typeof(string), null, null)]
    [InlineData("1", typeof(DayOfWeek), null, null)]
    public void Numeric_cells_are_copied_as_plain_numbers_of_the_users_culture(string displayText, Type fieldType, object cellValue, string expected)
    {
        var culture = CultureInfo.CurrentCulture;
        // The culture is switched for the call and restored in finally so later tests see the
        // original one.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            var formatted = ClipboardValueFormatter.TryFormatNumericValue(displayText, fieldType, cellValue, out var text);

            Assert.Equal(expected != null, formatted);
            Assert.Equal(expected, text);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Theory]
    [InlineData(2, true, 3, 2)]
    [InlineData(5, false, 3, 2)]
    public void A_busy_clipboard_is_tried_again_after_a_pause(int failures, bool expectedWritten, int expectedAttempts, int expectedPauses)
    {
        var attempts = 0;
        var pauses = new List<int>();

        // The pause callback records delays instead of sleeping. With the defaults, two failures
        // end in success on the third attempt, while five failures give up after three attempts;
        // both runs pause twice for 100 ms.
        var written = SafeClipboardWriter.TryWrite(() =>
        {
            if (++attempts <= failures) throw new COMException("clipboard busy");
        }, SafeClipboardWriter.DefaultRetryCount, SafeClipboardWriter.DefaultRetryDelayMs, pauses.Add, null);

        Assert.Equal(expectedWritten, written);
        Assert.Equal(expectedAttempts, attempts);
        Assert.Equal(Enumerable.Repeat(100, expectedPauses), pauses);
    }
}
