namespace CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;

/// <summary>
/// Kind of a customer address, as offered in the address editor.
/// </summary>
public enum AdressTyp
{
    Rechnungsadresse,
    Lieferadresse,
    Sonstige
}
