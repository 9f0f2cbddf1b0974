using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.Gateways.NummernkreiseVerwaltung
{
    /// <summary>Hands out the numbers of a company's number ranges.</summary>
    public interface INummernkreiseGateway
    {
        /// <summary>The company's next ticket number; with <paramref name="nurVorschau"/> the number is only shown, not taken.</summary>
        string GetNextTicketNumber(FirmaKey firmaKey, bool nurVorschau);
    }
}
