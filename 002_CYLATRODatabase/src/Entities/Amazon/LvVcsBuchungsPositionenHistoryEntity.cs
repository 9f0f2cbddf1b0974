/*
 * Defines a concrete class that adds nothing beyond its base type.
 */
namespace CYLATRO.Database.Entities.Amazon
{
	public class LvVcsBuchungsPositionenHistoryEntity : LvVcsBuchungsPositionenHistoryEntityBase
	{
		/// <summary>
		/// Implicitly runs the base class's parameterless constructor and does nothing else.
		/// </summary>
		public LvVcsBuchungsPositionenHistoryEntity()
		{
		}
	}
}
