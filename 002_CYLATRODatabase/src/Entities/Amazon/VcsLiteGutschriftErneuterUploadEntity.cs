/*
 * Adds nothing to VcsLiteGutschriftErneuterUploadEntityBase; it only chains the parameterless
 * constructor.
 */
namespace CYLATRO.Database.Entities.Amazon
{
	public class VcsLiteGutschriftErneuterUploadEntity : VcsLiteGutschriftErneuterUploadEntityBase
	{
		public VcsLiteGutschriftErneuterUploadEntity()
			: base()
		{
		}
	}
}
