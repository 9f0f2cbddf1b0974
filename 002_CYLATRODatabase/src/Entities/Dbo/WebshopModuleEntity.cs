namespace CYLATRO.Database.Entities.Dbo {
	#region WebshopModuleEntity

	/// <inheritdoc />
	public partial class WebshopModuleEntity: global::CYLATRO.Database.Entities.Dbo.WebshopModuleEntityBase {

	}
	#endregion
}
