/*
 * View model that wraps a User as an agent for list views. The key and name are copied once in the
 * constructor, initials are derived from the name, and the wrapped User can be handed back to
 * internal code.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;
using System.Linq;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts.Annotations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;

public class AssigneeViewModel : WawiViewModelBase
{
    private readonly User _agent;

    internal AssigneeViewModel(User agent)
    {
        _agent = agent;

        Key = agent.Key;
        AgentName = agent.Name;
    }

    /// <summary>
    /// Shown as a list-view column sorted ascending with priority 0. Its header text comes from the
    /// Agent_Nachname resource.
    /// </summary>
    [ListViewColumnSettings(true, true, 2, double.NaN)]
    [ListViewSortDirection(ListSortDirection.Ascending, priority: 0)]
    [Display(ResourceType = typeof(Resources), Name = nameof(Resources.Agent_Nachname))]
    [Column(nameof(AgentName), Order = 0)]
    public string AgentName { get; }

    public BenutzerKey Key { get; }

    /// <summary>
    /// The name is split on spaces only, with empty pieces removed. Examples: "Anna Maria Berg"
    /// gives "AB" because middle words are ignored, "Cher" gives "C", and "" or "   " gives "".
    /// </summary>
    public string Initials
    {
        get
        {
            var names = AgentName.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (names.Length == 0)
            {
                return string.Empty;
            }

            if (names.Length < 2)
            {
                return names.First().First().ToString(CultureInfo.CurrentCulture);
            }

            var firstName = names.First();
            var lastName = names.Last();
            return string.Format(
                "{0}{1}",
                firstName.First(),
                lastName.First());
        }
    }

    /// <summary>
    /// Returns the same User instance that was passed to the constructor.
    /// </summary>
    internal User GetModel()
    {
        return _agent;
    }
}
