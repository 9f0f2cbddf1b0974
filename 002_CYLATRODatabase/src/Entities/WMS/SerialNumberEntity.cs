/*
 * Concrete entity for WMS.tSerialNumber rows; SerialNumberEntityBase supplies all column
 * properties.
 */
namespace CYLATRO.Database.Entities.WMS
{
	public class SerialNumberEntity : SerialNumberEntityBase
	{
	}
}
