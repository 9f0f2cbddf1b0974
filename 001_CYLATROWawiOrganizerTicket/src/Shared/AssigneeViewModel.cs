/*
 * Wraps a User for display in an assignee list. The constructor reads the key and name once, and
 * the column attributes make AgentName the default ascending sort column. Initials derives one or
 * two letters from that name, and GetModel hands back the same User the view model was built from.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.ListView.Contracts.Annotations;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;
using System.Linq;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared
{
    public class AssigneeViewModel : WawiViewModelBase
    {
        /// <summary>
        /// Kept only so GetModel can return the exact User instance passed in.
        /// </summary>
        private readonly User _agent;

        internal AssigneeViewModel(
            User agent)
        {
            _agent = agent;
            // Key and AgentName are get-only and set only here, so they keep the values read at
            // construction.
            Key = agent.Key;
            AgentName = agent.Name;
        }

        [ListViewColumnSettings(visible: true, sortable: true, visibleIndex: 2)]
        [ListViewSortDirection(ListSortDirection.Ascending, 0)]
        [Display(ResourceType = typeof(Resources), Name = nameof(Resources.Agent_Nachname))]
        [Column(nameof(AgentName), Order = 0)]
        public string AgentName { get; }

        public BenutzerKey Key { get; }

        public string Initials
        {
            get
            {
                // Splits the trimmed name on single spaces, so a double space yields an empty
                // middle part, which is skipped.
                string[] names = AgentName.Trim().Split(' ');

                // A one-word name such as "Anna" gives "A", formatted with the current culture.
                if (names.Length < 2)
                {
                    return names[0].First().ToString(CultureInfo.CurrentCulture);
                }

                // For "Anna Maria Schmidt" the first and last parts give "AS", and any middle
                // parts are ignored.
                string first = names.First();
                string last = names.Last();

                return $"{first.First()}{last.First()}";
            }
        }

        internal User GetModel()
        {
            return _agent;
        }
    }
}
