/*
 * Concrete entity for Worker.tSetup rows, keyed by Mandant, Abgleichstyp and Ziel.
 */
namespace CYLATRO.Database.Entities.Worker
{
	public class SetupEntity : SetupEntityBase
	{
	}
}
