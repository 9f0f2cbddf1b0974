
/*
 * Concrete Bedarfsgrundlage entity that adds nothing to its generated base class.
 */
namespace CYLATRO.Database.Entities.Dbo
{
    public class BedarfsgrundlageEntity : BedarfsgrundlageEntityBase
    {
    }
}
