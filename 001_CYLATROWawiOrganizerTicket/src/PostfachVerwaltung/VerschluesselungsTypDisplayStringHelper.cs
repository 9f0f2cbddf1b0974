/*
 * Extension method mapping an encryption type to its localized resource label. Five values are
 * handled, including two Fake variants with their own labels; anything else throws
 * ArgumentOutOfRangeException with the value.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung;

using System;
using CYLATRO.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

public static class VerschluesselungsTypDisplayStringHelper
{
    public static string GetDisplayString(this VerschluesselungsTyp typ)
    {
        // A new encryption type needs a case here, or displaying it throws.
        return typ switch
        {
            VerschluesselungsTyp.Keine => Resources.Postfachverwaltung_Verschluesselung_Keine,
            VerschluesselungsTyp.Starttls => Resources.Postfachverwaltung_Verschluesselung_StartTls,
            VerschluesselungsTyp.SSL => Resources.Postfachverwaltung_Verschluesselung_Ssl,
            VerschluesselungsTyp.FakeStarttls => Resources.Postfachverwaltung_Verschluesselung_FakeStartTls,
            VerschluesselungsTyp.FakeSSL => Resources.Postfachverwaltung_Verschluesselung_FakeSsl,
            _ => throw new ArgumentOutOfRangeException(nameof(typ), typ, null)
        };
    }
}
