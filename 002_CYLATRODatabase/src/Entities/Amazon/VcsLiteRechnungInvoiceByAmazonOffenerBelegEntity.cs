/*
 * Adds nothing to VcsLiteRechnungInvoiceByAmazonOffenerBelegEntityBase; its constructor just
 * chains to the base one.
 */
namespace CYLATRO.Database.Entities.Amazon
{
	public class VcsLiteRechnungInvoiceByAmazonOffenerBelegEntity : VcsLiteRechnungInvoiceByAmazonOffenerBelegEntityBase
	{
		public VcsLiteRechnungInvoiceByAmazonOffenerBelegEntity()
			: base()
		{
		}
	}
}
