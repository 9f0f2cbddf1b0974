/*
 * Adds nothing to VcsLiteRechnungErneuterUploadEntityBase; it only declares a chaining
 * constructor.
 */
namespace CYLATRO.Database.Entities.Amazon
{
	public class VcsLiteRechnungErneuterUploadEntity : VcsLiteRechnungErneuterUploadEntityBase
	{
		public VcsLiteRechnungErneuterUploadEntity()
			: base()
		{
		}
	}
}
