namespace CYLATRO.Database.Entities.Dbo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using CYLATRO.Domain.Base;
    

    #region Entity

	/// <summary>
	/// Für jede Kundengruppe gibt es einen Datensatz.
	/// </summary>
	[Description(@"In der Tabelle werden Informationen zu Kundengruppen gespeichert.")]
	[Table("tKundenGruppe", Schema = "dbo")]
	[System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class KundenGruppeEntityBase : global::CYLATRO.Database.Entities.EntityBase
	{
        #region Backing fields

		protected int _id;
		protected string _name;
		protected bool _standard;
		protected byte? _shopLogin;
		protected bool _nettoPreise;
		protected decimal _rabatt;
		protected int? _kundenDrucktextId;
		protected bool _rabattVeraendert;

        #endregion

        #region Constraints

        public static class Constraints
        {
            public static readonly global::CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tKundenGruppe = new global::CYLATRO.Database.Structure.PrimaryKeyConstraint(
				"PK_dbo_tKundenGruppe",
				"kKundenGruppe"
			);
        }
        #endregion

        #region Properties

		/// <summary>
		/// (key) Verweis auf den Primärschlüssel der Tabelle dbo.tKundenGruppe
		/// </summary>
		[Description(@"Verweis auf den Primärschlüssel der Tabelle dbo.tKundenGruppe")]
		[DisplayName(@"InterneNummer")]
		[cylatroTools.Attributes.Visible(cylatroTools.Attributes.VisibleAttributeModes.AddMode | cylatroTools.Attributes.VisibleAttributeModes.EditMode)]
		[Column("kKundenGruppe", TypeName = "int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.Computed)]
		public virtual int Id
		{
		    get { return Get<int>(_id); }
		    set { Set(ref _id, value); }
		}

		/// <summary>
		/// Name der Kundengruppe
		/// </summary>
		[Description(@"Name der Kundengruppe")]
		[DisplayName(@"Name")]
		[cylatroTools.Attributes.Visible(cylatroTools.Attributes.VisibleAttributeModes.AddMode | cylatroTools.Attributes.VisibleAttributeModes.EditMode | cylatroTools.Attributes.VisibleAttributeModes.Browse)]
		[Column("cName", TypeName = "nvarchar")]
		[MaxLength(255)]
		public virtual string Name
		{
		    get { return Get<string>(_name); }
		    set { Set(ref _name, value); }
		}

		/// <summary>
		/// Gibt an ob es die Standardkundengruppe ist
		/// </summary>
		[Description(@"Gibt an ob es die Standardkundengruppe ist")]
		[Column("nStandard", TypeName = "tinyint")]
		public virtual bool Standard
		{
		    get { return Get<bool>(_standard); }
		    set { Set(ref _standard, value); }
		}

		/// <summary>
		/// Keine Beschreibung vorhanden
		/// </summary>
		[Description(@"Keine Beschreibung vorhanden")]
		[Column("nShopLogin", TypeName = "tinyint")]
		public virtual byte? ShopLogin
		{
		    get { return Get<byte?>(_shopLogin); }
		    set { Set(ref _shopLogin, value); }
		}

		/// <summary>
		/// Gibt an ob Netto Preise verwendet werden
		/// </summary>
		[Description(@"Gibt an ob Netto Preise verwendet werden")]
		[Column("nNettoPreise", TypeName = "tinyint")]
		public virtual bool NettoPreise
		{
		    get { return Get<bool>(_nettoPreise); }
		    set { Set(ref _nettoPreise, value); }
		}

		/// <summary>
		/// Rabatt in % der Kundengruppe
		/// </summary>
		[Description(@"Spezieller Rabatt der Kundengruppe")]
		[DisplayName(@"RabattInProzent")]
		[cylatroTools.Attributes.Visible(cylatroTools.Attributes.VisibleAttributeModes.AddMode | cylatroTools.Attributes.VisibleAttributeModes.EditMode)]
		[Column("fRabatt", TypeName = "decimal")]
		public virtual decimal Rabatt
		{
		    get { return Get<decimal>(_rabatt); }
		    set { Set(ref _rabatt, value); }
		}

		/// <summary>
		/// <para lang="en">
		/// foreign key to tKundenDrucktext.kKundenDrucktext
		/// </para>
		/// <para>
		/// Verweis auf den Primärschlüssel der Tabelle dbo.tKundenDrucktext
		/// </para>
		/// </summary>
		[Description(@"Verweis auf den Primärschlüssel der Tabelle dbo.tKundenDrucktext")]
		[Column("kKundenDrucktext", TypeName = "int")]
		public virtual int? KundenDrucktextId
		{
		    get { return Get<int?>(_kundenDrucktextId); }
		    set { Set(ref _kundenDrucktextId, value); }
		}

		/// <summary>
		/// Flag für Individuellen Rabatt
		/// </summary>
		[Column("nRabattVeraendert", TypeName = "bit")]
		public virtual bool RabattVeraendert
		{
		    get { return Get<bool>(_rabattVeraendert); }
		    set { Set(ref _rabattVeraendert, value); }
		}
		#endregion

        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                var entity = item as KundenGruppeEntityBase;
                if (entity != null)
                {
                    this.CopyTo(entity);
                }
            }
        }
        protected virtual void CopyTo(KundenGruppeEntityBase entity)
        {
	        entity._id = _id;
	        entity._name = _name;
	        entity._standard = _standard;
	        entity._shopLogin = _shopLogin;
	        entity._nettoPreise = _nettoPreise;
	        entity._rabatt = _rabatt;
	        entity._kundenDrucktextId = _kundenDrucktextId;
	        entity._rabattVeraendert = _rabattVeraendert;
        }
	}
    #endregion
}
