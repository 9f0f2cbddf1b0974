/*
 * Concrete order-file entity adding nothing to AuftragFileEntityBase, which supplies every member.
 */
namespace CYLATRO.Database.Entities.Verkauf
{
	public class AuftragFileEntity : AuftragFileEntityBase
	{
	}
}
