using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Attribute;

namespace CYLATRO.Wawi.Stammdaten.Core.Contracts.EigeneFelder;

/// <summary>
/// Definition of one custom field: name, group, type, choices, required flag and position.
/// </summary>
public class EigenesFeldMetadata
{
    public EigenesFeldKey FeldKey { get; set; }

    public string FeldName { get; set; }

    public string Gruppe { get; set; }

    public FeldTyp FeldTyp { get; set; }

    public IReadOnlyList<string> AvailableValues { get; set; } = [];

    public bool IsRequired { get; set; }

    public int Sortierung { get; set; }
}
