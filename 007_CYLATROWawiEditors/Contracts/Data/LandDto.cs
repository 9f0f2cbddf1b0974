namespace CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;

/// <summary>
/// A country (tLand): display name and ISO code. Compared by value.
/// </summary>
public record LandDto
{
    public string Name { get; init; }

    public string Iso { get; init; }
}
