/*
 * Read-only row for one user group: key and name are copied from the model once in the constructor
 * and never change afterwards.
 */
using System.ComponentModel.DataAnnotations;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts.Annotations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Benutzergruppen;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.GruppenBerechtigungsVerwaltung.Benutzergruppen;

/// <summary>One user group as a row of the group visibility lists.</summary>
public sealed class BenutzergruppeViewModel : WawiViewModelBase
{
    public BenutzergruppeViewModel(Benutzergruppe model)
    {
        Key = model.Key;
        Name = model.Name;
    }

    public BenutzergruppeKey Key { get; }

    /// <summary>
    /// Name is the only annotated property, so it forms the list's column, with its header taken
    /// from resources; Key carries no annotation.
    /// </summary>
    [ListViewColumnSettings(true, true, 0, IsVisible = true)]
    [Display(ResourceType = typeof(Resources), Name = nameof(Resources.GruppenBerechtigungen_Benutzergruppe_Name))]
    public string Name { get; }
}
