/*
 * Maps each deletion mode to its localized label from the resources: not deleting, moving to
 * trash, or deleting permanently.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using System;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit;

public static class LoeschModusExtensions
{
    public static string GetDisplayString(this LoeschModus modus)
    {
        switch (modus)
        {
            case LoeschModus.NichtLoeschen:
                return Resources.Postfachverwaltung_Eingangspostfach_LoeschModusBeimAbholen_NichtLoeschen;
            case LoeschModus.InPapierkorbVerschieben:
                return Resources.Postfachverwaltung_Eingangspostfach_LoeschModusBeimAbholen_InPapierkorbVerschieben;
            case LoeschModus.EndgueltigLoeschen:
                return Resources.Postfachverwaltung_Eingangspostfach_LoeschModusBeimAbholen_EndgueltigLoeschen;
            default:
                // Any value outside the three named modes, such as an undefined cast integer,
                // throws ArgumentOutOfRangeException.
                throw new ArgumentOutOfRangeException(nameof(modus), modus, null);
        }
    }
}
