using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.Core
{
    /// <summary>
    /// The texts the older files of the service desk read under this class name; they come from the part's
    /// resources (<see cref="Resources"/>), the licence texts from the service desk's licence entries.
    /// </summary>
    public static class CYLATRO_Wawi_Organizer_Ticket
    {
        public static string Agent_Nachname => Resources.Agent_Nachname;

        public static string KeineBerechtigung_MessageBox => Resources.KeineBerechtigung_MessageBox;

        public static string KeineBerechtigung_MessageBox_Titel => Resources.KeineBerechtigung_MessageBox_Titel;

        public static string KeineLizenz_MessageBox => Resources.KeineTicketsystemLizenz_MessageBox;

        public static string KeineLizenz_MessageBox_Titel => Resources.KeineTicketsystemLizenz_MessageBox_Titel;

        public static string NachrichtVersenden_KeinePostfaecher_MessageBox_Header => Text(nameof(NachrichtVersenden_KeinePostfaecher_MessageBox_Header));

        public static string NachrichtVersenden_KeinePostfaecher_MessageBox_Text => Text(nameof(NachrichtVersenden_KeinePostfaecher_MessageBox_Text));

        public static string Tickets_Zusammenfassen_Fehler_Messagebox_Message_KundeUnterscheidetSich => Resources.Tickets_Zusammenfassen_Fehler_Messagebox_Message_KundeUnterscheidetSich;

        private static string Text(string name) => Resources.ResourceManager.GetString(name, Resources.Culture);
    }
}
