using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Editors.Core.Contracts.EigeneFelder;

/// <summary>
/// The value of one custom field of a record; only the slot matching the field type is set.
/// </summary>
public interface IEigenesFeld
{
    EigenesFeldKey EigenesFeldKey { get; }

    string? StringValue { get; set; }

    int? IntegerValue { get; set; }

    decimal? DecimalValue { get; set; }

    DateTime? DateTimeValue { get; set; }
}
