/*
 * Tests MessageBoxAnswerMemory, which stores an answer to a message box under a key and hands it
 * back later depending on the auto-hide mode. The mode passed to Remember and to TryGetAnswer
 * decides whether an answer is kept, for how long, or whether it is dropped.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Contracts.Windows.Services;

namespace CYLATRO.Wawi.Contracts.Tests;

public class MessageBoxAnswerMemoryTests
{
    /// <summary>
    /// Use keeps any answer and Off keeps none; Yes keeps only a Yes answer, and YesNo does not
    /// keep Cancel.
    /// </summary>
    [Theory]
    [InlineData("Use", "No", true)]
    [InlineData("Off", "Yes", false)]
    [InlineData("Yes", "No", false)]
    [InlineData("Yes", "Yes", true)]
    [InlineData("YesNo", "Cancel", false)]
    public void An_answer_is_remembered_only_when_the_mode_allows_it(string modeName, string answerName, bool remembered)
    {
        var mode = Enum.Parse<MessageBoxAutoHideMode>(modeName);
        var answer = Enum.Parse<DialogResult>(answerName);
        var memory = new MessageBoxAnswerMemory();
        var key = new MessageBoxAutoHideKey("Ticket.Loeschen");

        memory.Remember(mode, key, answer, userAskedToRemember: true);

        Assert.Equal(remembered, memory.TryGetAnswer(mode, key, out var stored));
        // When nothing is remembered, the out value is DialogResult.None.
        Assert.Equal(remembered ? answer : DialogResult.None, stored);
    }

    [Fact]
    public void A_two_month_answer_expires_and_clear_forgets_an_answer()
    {
        var now = new DateTime(2026, 1, 1);
        // The clock is passed in as a function over the local now, so moving now ages the stored
        // answer.
        var memory = new MessageBoxAnswerMemory(() => now);
        var twoMonths = new MessageBoxAutoHideKey("A");
        var kept = new MessageBoxAutoHideKey("B");
        memory.Remember(MessageBoxAutoHideMode.TwoMonths, twoMonths, DialogResult.Yes, true);
        memory.Remember(MessageBoxAutoHideMode.Use, kept, DialogResult.Yes, true);

        var withinTwoMonths = memory.TryGetAnswer(MessageBoxAutoHideMode.TwoMonths, twoMonths, out _);
        // 62 days after the answer was given is past two months, so the TwoMonths answer has
        // expired.
        now = now.AddDays(62);
        var afterTwoMonths = memory.TryGetAnswer(MessageBoxAutoHideMode.TwoMonths, twoMonths, out _);
        // Asking with Clear forgets the answer stored for kept, so the final lookup with Use
        // fails.
        memory.TryGetAnswer(MessageBoxAutoHideMode.Clear, kept, out _);

        Assert.Equal((true, false, false), (withinTwoMonths, afterTwoMonths, memory.TryGetAnswer(MessageBoxAutoHideMode.Use, kept, out _)));
    }
}
