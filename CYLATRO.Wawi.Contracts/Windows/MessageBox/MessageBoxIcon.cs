/*
 * Icons a message box can show; aliases share a value, e.g. Hand and Stop equal Error.
 */
namespace CYLATRO.Wawi.Contracts.Windows.MessageBox;

public enum MessageBoxIcon
{
    None,
    Information,
    Asterisk = Information,
    InformationToolTip,
    Question,
    QuestionMark = Question,
    Warning,
    Exclamation = Warning,
    WarningOutline,
    Error,
    Hand = Error,
    Stop = Error,
    Forbidden,
    Checkmark,
}
