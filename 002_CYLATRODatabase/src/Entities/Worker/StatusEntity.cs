/*
 * Concrete entity for Worker.tStatus rows, keyed like Worker.tSetup by three columns.
 */
namespace CYLATRO.Database.Entities.Worker
{
	public class StatusEntity : StatusEntityBase
	{
	}
}
