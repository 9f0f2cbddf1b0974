using CYLATRO.Infrastructure.Modularity;

namespace CYLATRO.Wawi
{
    /// <summary>
    /// The modules the program starts, in start order: one line per part (e.g. <c>new OauthModule(),</c>).
    /// </summary>
    public static class Modules
    {
        public static List<IModule> Create() => new List<IModule>
        {
            new CYLATRO.Wawi.Oauth.Module.OauthModule(),
            new CYLATRO.Wawi.Editors.EditorsModule(),
            new CYLATRO.Wawi.Amazon.Repricer.Verwaltung.RepricerVerwaltungModule(),
            new CYLATRO.Wawi.ListView.ListViewModule(),
            new CYLATRO.Wawi.Organizer.Ticket.TicketsystemModule(),
        };
    }
}
