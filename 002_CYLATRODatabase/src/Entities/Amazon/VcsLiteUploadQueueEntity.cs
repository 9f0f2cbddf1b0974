/*
 * Derives from VcsLiteUploadQueueEntityBase and declares only a chaining parameterless
 * constructor.
 */
namespace CYLATRO.Database.Entities.Amazon
{
	public class VcsLiteUploadQueueEntity : VcsLiteUploadQueueEntityBase
	{
		public VcsLiteUploadQueueEntity()
			: base()
		{
		}
	}
}
