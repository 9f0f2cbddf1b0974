using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Kundenverwaltung.Contracts.Repository;

public interface IKundeDataGateway
{
    /// <summary>
    /// The customer, or a customer without company when the key names no stored customer.
    /// </summary>
    KundeDto GetKunde(KundeKey kundeKey);
}
