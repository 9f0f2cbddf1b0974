/*
 * Adds nothing to BestelldatumLandEntityBase, which maps the Amazon.tBestelldatumLand table.
 */
namespace CYLATRO.Database.Entities.Amazon
{
    public class BestelldatumLandEntity : BestelldatumLandEntityBase
    {
    }
}
