/*
 * Adds nothing to VcsLiteGutschriftOffenerBelegEntityBase; only its constructor is declared.
 */
namespace CYLATRO.Database.Entities.Amazon
{
	public class VcsLiteGutschriftOffenerBelegEntity : VcsLiteGutschriftOffenerBelegEntityBase
	{
		public VcsLiteGutschriftOffenerBelegEntity()
			: base()
		{
		}
	}
}
