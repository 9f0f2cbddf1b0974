/*
 * Adds nothing to AuftragStornoEntityBase; all its members come from there.
 */
namespace CYLATRO.Database.Entities.Verkauf
{
    public class AuftragStornoEntity : AuftragStornoEntityBase
    {
    }
}
