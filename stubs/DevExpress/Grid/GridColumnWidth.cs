// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Xpf.Grid;

/// <summary>A column width in pixels or as a star share.</summary>
public readonly struct GridColumnWidth
{
    public GridColumnWidth(double value) : this(value, GridColumnUnitType.Pixel) { }

    public GridColumnWidth(double value, GridColumnUnitType unitType)
    {
        Value = value;
        UnitType = unitType;
    }

    public double Value { get; }
    public GridColumnUnitType UnitType { get; }

    public static implicit operator GridColumnWidth(double value) => new GridColumnWidth(value);
}
