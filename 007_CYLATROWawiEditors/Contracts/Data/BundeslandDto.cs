namespace CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;

/// <summary>
/// A state of a country (tBundesland). Compared by value, so a stored state equal to a built-in one
/// counts once.
/// </summary>
public record BundeslandDto
{
    public string LandIso { get; init; }

    public string Kuerzel { get; init; }

    public string Name { get; init; }
}
