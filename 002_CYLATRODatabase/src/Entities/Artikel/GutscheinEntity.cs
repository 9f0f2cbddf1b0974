namespace CYLATRO.Database.Entities.Artikel
{
	using CYLATRO.Database;
	using CYLATRO.Data.Contracts.Keys;
	using CYLATRO.Database.Structure;
	using CYLATRO.Shared;
	
	/// <summary>
    /// Entität für Gutschein
    /// </summary>
	public class GutscheinEntity : GutscheinEntityBase
	{
		/// <summary>
		/// Der Primärschlüssel als typisierter <see cref="ArtikelKey"/>
		/// </summary>
		public ArtikelKey ArtikelKey
		{
			// Each read builds a new ArtikelKey from the current ArtikelId.
			get { return new ArtikelKey(this.ArtikelId); }
		}
	
		/// <summary>
		/// Konvertiert <see cref="GutscheinEntityBase.Typ"/> in typisierten <see cref="GutscheinTyp"/>.
		/// </summary>
		public GutscheinTyp GutscheinTyp
		{
			// The enum cast is unchecked: a stored number with no matching member passes through
			// as an undefined GutscheinTyp value, without an exception.
			get { return (GutscheinTyp)this.Typ; }
		}

		/// <summary>
		/// Konvertiert <see cref="GutscheinEntityBase.Ausgabeart"/> in typisierten <see cref="GutscheinAusgabeart"/>.
		/// </summary>
		public GutscheinAusgabeart?GutscheinAusgabeart
		{
			// The guard keeps a null column null, because casting an empty Nullable<int> to the
			// non-nullable enum would throw InvalidOperationException.
			get { return this.Ausgabeart.HasValue ? (GutscheinAusgabeart)this.Ausgabeart : (GutscheinAusgabeart?)null; }
		}
	
		/// <summary>
		/// Der Fremdschlüssel zu <see cref="GutscheinVorlage"/> als typisierter <see cref="VorlageKey"/>.
		/// </summary>
		public VorlageKey VorlageKey
		{
			// Without VorlagensetId this returns null rather than a key, so callers must check for
			// null before use.
			get { return this.VorlagensetId.HasValue ? new VorlageKey(this.VorlagensetId.Value) : null; }
		}
	
		/// <summary>
		/// Konvertiert <see cref="GutscheinEntityBase.Art"/> in typisierten <see cref="GutscheinArt"/>.
		/// </summary>
		public GutscheinArt GutscheinArt
		{
			// Same unchecked cast as GutscheinTyp, so undefined Art values are not rejected here.
			get { return (GutscheinArt)this.Art; }
		}

		/// <summary>Standardkonstruktor da Standardkonstruktoren bei Entitäten einen schnelleren Entitätsbezug ermöglichen</summary>
		public GutscheinEntity() { }
	}
}
