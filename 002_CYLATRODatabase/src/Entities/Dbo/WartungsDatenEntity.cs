namespace CYLATRO.Database.Entities.Dbo
{
	#region WartungsDatenEntity
	/// <inheritdoc />
	public partial class WartungsDatenEntity
		: global::CYLATRO.Database.Entities.Dbo.WartungsDatenEntityBase
	{
        #region constructor
		/// <inheritdoc />
		public WartungsDatenEntity()
		{
		}

		/// <param name="id">Id des Datensatzes.</param>
		/// <param name="katalog">Name des Katalogs z.B. enum Lieferant</param>
		/// <param name="inhalt">Der eigentliche Inhalt des Eintrags als Text</param>
		/// <param name="nutzungsTag">Tag der Verwendung</param>
		public WartungsDatenEntity(
			int id,
			string katalog,
			string inhalt,
			System.DateTime nutzungsTag)
		{
			// Assigns through the properties, so each value passes through the base Set and is
			// change-tracked.
			this.Id = id;
			this.Katalog = katalog;
			this.Inhalt = inhalt;
			this.NutzungsTag = nutzungsTag;
		}
        #endregion
    }
	#endregion
}
