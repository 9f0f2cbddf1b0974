/*
 * Declares an entity class that adds no members to VcsSelfInvoiceEntityBase.
 */
namespace CYLATRO.Database.Entities.Amazon
{
	using CYLATRO.Database.Structure;
	
	public class VcsSelfInvoiceEntity : VcsSelfInvoiceEntityBase
	{
	}
}
