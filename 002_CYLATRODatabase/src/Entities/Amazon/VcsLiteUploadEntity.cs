/*
 * Adds nothing to VcsLiteUploadEntityBase; its constructor only chains to the base.
 */
namespace CYLATRO.Database.Entities.Amazon
{
	public class VcsLiteUploadEntity : VcsLiteUploadEntityBase
	{
		public VcsLiteUploadEntity()
			: base()
		{
		}
	}
}
