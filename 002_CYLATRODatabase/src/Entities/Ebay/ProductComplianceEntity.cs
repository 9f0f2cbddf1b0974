namespace CYLATRO.Database.Entities.Ebay
{
	/// <summary>
	/// Represents the entity <see cref="ProductComplianceEntity"/>.
	/// </summary>
	public partial class ProductComplianceEntity : ProductComplianceEntityBase
    {
	}
}
