/*
 * Adds no members, so all columns and behaviour come from SteuersatzEntityBase.
 */
namespace CYLATRO.Database.Entities.SteuerFinanzen
{
    public class SteuersatzEntity : SteuersatzEntityBase
    {
    }
}
