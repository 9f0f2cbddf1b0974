namespace CYLATRO.Database.Entities.Ebay
{
	/// <summary>
	/// Represents the entity <see cref="ProductTakeBackEntity"/>.
	/// </summary>
	public partial class ProductTakeBackEntity : ProductTakeBackEntityBase
    {
        public override string ToString()
        {
            // Text shown when the profile is displayed directly; null when ProfileName is null.
            return ProfileName;
        }
	}
}
