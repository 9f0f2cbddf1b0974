/*
 * Adds nothing to VcsLiteRechnungOffenerBelegEntityBase; only a chaining constructor is declared.
 */
namespace CYLATRO.Database.Entities.Amazon
{
	public class VcsLiteRechnungOffenerBelegEntity : VcsLiteRechnungOffenerBelegEntityBase
	{
		public VcsLiteRechnungOffenerBelegEntity()
			: base()
		{
		}
	}
}
