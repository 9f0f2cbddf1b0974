namespace CYLATRO.Wawi.Stammdaten.Core.Contracts.EigeneFelder;

/// <summary>
/// The kind of record a custom field belongs to; the value is tAttribut.nBezugstyp.
/// </summary>
public enum FeldBezugsTyp
{
}
