/*
 * Concrete entity for dbo.vWartungChannels rows; columns and copying come from its base.
 */
namespace CYLATRO.Database.Entities.Dbo
{
	public class WartungChannelsEntity : WartungChannelsEntityBase
	{
		#region Constructors
		public WartungChannelsEntity()
		{
		}
		#endregion
	}
}
