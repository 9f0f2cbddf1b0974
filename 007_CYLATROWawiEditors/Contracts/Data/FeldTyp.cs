namespace CYLATRO.Data.Contracts.TransferObjects.Attribute;

/// <summary>
/// Type of a custom field (tAttribut.kFeldTyp); it decides which value slot the field uses.
/// </summary>
public enum FeldTyp
{
    Standard = 0,
    TextKurz = 1,
    TextLang = 2,
    Integer = 3,
    Decimal = 4,
    Price = 5,
    DateTime = 6,
    Boolean = 7,
    ValueList = 8,
    Url = 9,
    Email = 10,
    Phone = 11,
    Country = 12
}
