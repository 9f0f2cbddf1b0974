using System.Linq.Expressions;

using CYLATRO.Domain.Base;

namespace CYLATRO.Database.Entities.Amazon
{
    public partial class VcsUploadDataQueueEntity : VcsUploadDataQueueEntityBase
    {
    }
}
