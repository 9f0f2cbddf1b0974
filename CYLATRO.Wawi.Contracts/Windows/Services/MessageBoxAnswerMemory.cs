using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;

namespace CYLATRO.Wawi.Contracts.Windows.Services;

/// <summary>
/// Remembers the answers the user asked not to be asked again (per message box key, for this
/// session). Off never remembers; Use and AlwaysShowViaUi remember any answer; TwoMonths for two
/// months; Yes only a Yes, YesNo a Yes or a No; Clear forgets the stored answer.
/// </summary>
public sealed class MessageBoxAnswerMemory
{
    private static readonly TimeSpan TwoMonths = TimeSpan.FromDays(61);
    private readonly Dictionary<MessageBoxAutoHideKey, (DialogResult Answer, DateTime? ValidUntil)> _answers = new();
    private readonly Func<DateTime> _now;

    public MessageBoxAnswerMemory(Func<DateTime> now = null)
    {
        _now = now ?? (() => DateTime.Now);
    }

    /// <summary>
    /// Whether the box may offer "don't ask again".
    /// </summary>
    public static bool OffersRemembering(MessageBoxAutoHideMode mode, MessageBoxAutoHideKey key)
        => key != null && !key.IsNew() && mode is not (MessageBoxAutoHideMode.Off or MessageBoxAutoHideMode.Clear);

    /// <summary>
    /// The remembered answer, if the box need not be shown.
    /// </summary>
    public bool TryGetAnswer(MessageBoxAutoHideMode mode, MessageBoxAutoHideKey key, out DialogResult answer)
    {
        answer = DialogResult.None;
        if (key == null || key.IsNew())
        {
            return false;
        }

        lock (_answers)
        {
            if (mode is MessageBoxAutoHideMode.Off or MessageBoxAutoHideMode.Clear)
            {
                if (mode == MessageBoxAutoHideMode.Clear)
                {
                    _answers.Remove(key);
                }

                return false;
            }

            if (!_answers.TryGetValue(key, out var stored))
            {
                return false;
            }

            if (stored.ValidUntil is { } validUntil && validUntil < _now())
            {
                _answers.Remove(key);
                return false;
            }

            answer = stored.Answer;
            return true;
        }
    }

    /// <summary>
    /// Stores the answer when the user asked for it and the mode allows that answer.
    /// </summary>
    public void Remember(MessageBoxAutoHideMode mode, MessageBoxAutoHideKey key, DialogResult answer, bool userAskedToRemember)
    {
        if (!userAskedToRemember || !OffersRemembering(mode, key) || answer == DialogResult.Cancel)
        {
            return;
        }

        if ((mode == MessageBoxAutoHideMode.Yes && answer != DialogResult.Yes)
            || (mode == MessageBoxAutoHideMode.YesNo && answer is not (DialogResult.Yes or DialogResult.No)))
        {
            return;
        }

        lock (_answers)
        {
            _answers[key] = (answer, mode == MessageBoxAutoHideMode.TwoMonths ? _now() + TwoMonths : null);
        }
    }
}
