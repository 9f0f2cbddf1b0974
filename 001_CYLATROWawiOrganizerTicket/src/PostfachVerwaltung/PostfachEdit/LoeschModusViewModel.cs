/*
 * Wraps one deletion mode with its label, which is computed once in the constructor.
 * DisplayTextMemberName gives the label property's name as a string for binding by name.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit;

public sealed class LoeschModusViewModel : WawiViewModelBase
{
    public LoeschModusViewModel(LoeschModus modus)
    {
        Modus = modus;
        DisplayText = modus.GetDisplayString();
    }

    public string DisplayText { get; }
    public LoeschModus Modus { get; }
    public static string DisplayTextMemberName => nameof(DisplayText);
}
