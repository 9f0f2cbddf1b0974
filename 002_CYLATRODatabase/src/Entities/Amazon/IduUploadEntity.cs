/*
 * Declares no members of its own; all behaviour comes from IduUploadEntityBase.
 */
namespace CYLATRO.Database.Entities.Amazon
{
    public class IduUploadEntity : IduUploadEntityBase
    {
    }
}
