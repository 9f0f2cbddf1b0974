/*
 * Adds no members to VcsLiteGutschriftInvoiceByAmazonOffenerBelegEntityBase; its constructor
 * simply chains to the base constructor.
 */
namespace CYLATRO.Database.Entities.Amazon
{
	public class VcsLiteGutschriftInvoiceByAmazonOffenerBelegEntity : VcsLiteGutschriftInvoiceByAmazonOffenerBelegEntityBase
	{
		public VcsLiteGutschriftInvoiceByAmazonOffenerBelegEntity()
			: base()
		{
		}
	}
}
