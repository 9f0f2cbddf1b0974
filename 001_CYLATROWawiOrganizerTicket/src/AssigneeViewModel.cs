/*
 * Wraps an agent model as a list-view row for choosing an assignee. The constructor copies the
 * agent's key and name, GetModel hands back the wrapped model, and Initials derives a short label
 * from the name. The attributes on the name column make it shown and sorted ascending.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using CYLATRO.Data.Contracts.Annotations;
using CYLATRO.Wawi.ListView.Contracts.Annotations;
using CYLATRO.Data.Contracts.Keys.Ticketsystem.Specializations;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Agent;

namespace CYLATRO.Wawi.Organizer.Ticket
{
    public class AssigneeViewModel : WawiViewModelBase
    {
        private readonly AgentModel _agentModel;


        internal AssigneeViewModel(AgentModel agentModel)
        {
            _agentModel = agentModel;

            Key = agentModel.Key;
            AgentName = agentModel.Name;
        }


        internal AgentModel GetModel()
        {
            return _agentModel;
        }


        [Display(Name = nameof(CYLATRO_Wawi_Organizer_Ticket.Agent_Nachname), ResourceType = typeof(CYLATRO_Wawi_Organizer_Ticket))]
        [Column("AgentName", Order = 0)]
        [ListViewSortDirection(ListSortDirection.Ascending, 0)]
        [ListViewColumnSettings(true, true, 2)]
        public string AgentName { get; }


        public AssigneeKey Key { get; }

        /// <summary>
        /// Splits the trimmed name at single spaces and joins the first letters of the first and
        /// last parts. "Anna Maria Berg" gives "AB", while a one-word name such as "Berg" gives
        /// just "B".
        /// </summary>
        public string Initials
        {
            get
            {
                string[] nameParts = AgentName.Trim().Split(' ');
                if (nameParts.Length < 2)
                {
                    return nameParts[0].First().ToString();
                }

                string nameSegmentOne = nameParts.First();
                string nameSegmentTwo = nameParts.Last();

                string result = $"{nameSegmentOne.First()}{nameSegmentTwo.First()}";
                return result;
            }
        }
    }
}
