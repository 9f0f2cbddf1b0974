using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.AnhangWhitelist;

namespace CYLATRO.Wawi.Organizer.Ticket.AnhangWhitelist.VertrauenswuerdigeAbsender;

/// <inheritdoc/>
public class AbsenderTypViewModel : WawiViewModelBase
{
    /// <summary>
    /// Konstruktor für dieses ViewModel
    /// </summary>
    /// <param name="typ"></param>
    public AbsenderTypViewModel(AbsenderTyp typ)
    {
        // DisplayName is derived from Typ on every read, so only Typ is stored. The controller
        // creates one instance per enum value.
        Typ = typ;
    }
    
    /// <summary>
    /// Der Typ als Enum für die interne DB Verwendung
    /// </summary>
    public AbsenderTyp Typ { get; }
    
    /// <summary>
    /// Der Anzeige-Name des Typs
    /// </summary>
    public string DisplayName => Typ.GetDisplayString();
}
