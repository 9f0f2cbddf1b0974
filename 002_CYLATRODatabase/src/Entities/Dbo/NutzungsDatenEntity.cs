using CYLATRO.Database.Structure;

namespace CYLATRO.Database.Entities.Dbo
{
	/// <summary>
	/// Entity class representing database table tNutzungsDaten.
	/// </summary>
	public class NutzungsDatenEntity : NutzungsDatenEntityBase
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public NutzungsDatenEntity()
		{
		}
	}
}
