using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Gruppen;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenView;

/// <summary>One group shown as a coloured tag (list rows, details panel, group selector).</summary>
public sealed class GruppeViewModel : WawiViewModelBase
{
    public GruppeViewModel(LabelKey key, string displayText, HexadecimalColor color, string toolTip)
    {
        Key = key;
        DisplayText = displayText;
        Color = color;
        ToolTip = toolTip;
    }

    public GruppeViewModel(string displayText, HexadecimalColor color, string toolTip)
        : this(null, displayText, color, toolTip)
    {
    }

    /// <summary>The group's key; null where only its text and colour are known.</summary>
    public LabelKey Key { get; }

    public string DisplayText { get; }

    public HexadecimalColor Color { get; }

    public string ToolTip { get; }
}
