/*
 * Declares no members of its own, so it behaves as RechnungEckdatenEntityBase.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Database.Structure;

namespace CYLATRO.Database.Entities.Rechnung
{
    public class RechnungEckdatenEntity: RechnungEckdatenEntityBase
    { }
}
