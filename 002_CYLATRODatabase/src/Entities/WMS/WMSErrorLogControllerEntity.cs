/*
 * Concrete entity for WMS.tWMSErrorLogController rows, inheriting every column from its base.
 */
namespace CYLATRO.Database.Entities.WMS
{
	public class WMSErrorLogControllerEntity : WMSErrorLogControllerEntityBase
	{
	}
}
