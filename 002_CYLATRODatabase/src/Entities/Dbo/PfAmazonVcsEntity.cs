/*
 * Adds no members; all mapping comes from PfAmazonVcsEntityBase.
 */
namespace CYLATRO.Database.Entities.Dbo
{
    public class PfAmazonVcsEntity : PfAmazonVcsEntityBase
    {
    }

}
