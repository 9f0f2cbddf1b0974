namespace CYLATRO.Database.Entities.Dbo
{
    using System;
    using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Diagnostics;
	using CYLATRO.Database.Structure;
    
	using CYLATRO.Data.Contracts;
	using CYLATRO.Shared;
	
    /// <summary>
	/// In this table the attributes are mapped.
	/// Attributes store properties that should enormously affect the operation of the cylatro wawi. It is not recommended to eigehndlig change these.
	/// </summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    [Table("tAttribut", Schema = "dbo" )]
    [Description("Attribute dienen zur flexibleren Verteilung von Eigenschaften zu bestimmten Objekten ")]
    [DisplayName("Attribut")]
    public partial class AttributEntityBase : EntityBase
    {
		#region Members
        
        protected int _id;
        protected byte _istMehrsprachig;
        protected byte _istFreifeld;
        protected int _sortierung;
        protected string _beschreibung;
        protected byte _bezugstyp;
        protected byte _ausgabeweg;
        protected byte _istStandard;
        protected int _feldTypId;
        protected string _regEx;
        protected string _gruppeName;
        protected byte _readOnly;
        protected bool _aktivFuerArtikelOhneWarengruppe;
        protected bool? _istPflichtfeld;
        protected string _attributId;


        #endregion /Members
        #region Properties
        /// <summary>
        /// This is the primary key column for tAttribut. Primary key of the table
        /// </summary>
        [Description("Primärschlüssel der Tabelle")]
        [Column("kAttribut", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id
            {
                get { return Get(_id); }
                set { Set(ref _id, value); }
        }

        /// <summary>
        /// Database column nIstMehrsprachig of type tinyint
        /// </summary>
        [Description("Gibt an ob dieses Attribut ein mehrsprachiges Attribut ist")]
        [DisplayName("IsMehrsprachig")]
        [Column("nIstMehrsprachig", TypeName = "tinyint")]
        public virtual byte IstMehrsprachig
            {
                get { return Get(_istMehrsprachig); }
                set { Set(ref _istMehrsprachig, value); }
        }

        /// <summary>
        /// Database column nIstFreifeld of type tinyint
        /// </summary>
        [Description("Gibt an ob es sich bei dem Attribut um ein Benutzerdefiniertes Attribut handelt")]
        [DisplayName("IsBenutzerdefiniert")]
        [Column("nIstFreifeld", TypeName = "tinyint")]
        public virtual byte IstFreifeld
            {
                get { return Get(_istFreifeld); }
                set { Set(ref _istFreifeld, value); }
        }

        /// <summary>
        /// Database column nSortierung of type int
        /// </summary>
        [Description("Gibt die Sortierreihenfolge dieses Attributs an")]
        [DisplayName("Sortierung")]
        [Column("nSortierung", TypeName = "int")]
        public virtual int Sortierung
            {
                get { return Get(_sortierung); }
                set { Set(ref _sortierung, value); }
        }

        /// <summary>
        /// Database column cBeschreibung of type nvarchar
        /// </summary>
        [Description("Enthält einen Beschreibungstext zum Attribut")]
        [DisplayName("Beschreibung")]
        [Column("cBeschreibung", TypeName = "nvarchar")]
        [MaxLength(1000)]
        public virtual string Beschreibung
            {
                get { return Get(_beschreibung); }
                set { Set(ref _beschreibung, value); }
        }

        /// <summary>
        /// Database column nBezugstyp of type tinyint
        /// </summary>
        [Description("Der Bezugstyp gibt an zu welchen anderen Objekten dieses Attribut einen Bezug hat")]
        [DisplayName("BezugsTyp")]
        [Column("nBezugstyp", TypeName = "tinyint")]
        public virtual byte Bezugstyp
            {
                get { return Get(_bezugstyp); }
                set { Set(ref _bezugstyp, value); }
        }

        /// <summary>
        /// Database column nAusgabeweg of type tinyint
        /// </summary>
        [Description("Bestimmt wo dieses Attribut für Benutzer dargestellt werden soll. Wenn > 0, dann ist es z.B. ein Freifeld.")]
        [DisplayName("Ausgabeweg")]
        [Column("nAusgabeweg", TypeName = "tinyint")]
        public virtual byte Ausgabeweg
            {
                get { return Get(_ausgabeweg); }
                set { Set(ref _ausgabeweg, value); }
        }

        /// <summary>
        /// Database column nIstStandard of type tinyint
        /// </summary>
        [Description("Gibt an, ob das Attribut von uns vorgegeben ist und nicht gelöscht werden darf")]
        [DisplayName("IsStandard")]
        [Column("nIstStandard", TypeName = "tinyint")]
        public virtual byte IstStandard
            {
                get { return Get(_istStandard); }
                set { Set(ref _istStandard, value); }
        }

        /// <summary>
        /// Database column kFeldTyp of type int
        /// </summary>
        [Description("Verweis auf den Primärschlüssel der Tabelle dbo.tFeldTyp.")]
        [Column("kFeldTyp", TypeName = "int")]
        public virtual int FeldTypId
            {
                get { return Get(_feldTypId); }
                set { Set(ref _feldTypId, value); }
        }

        /// <summary>
        /// Database column cRegEx of type nvarchar
        /// </summary>
        [Description("Gibt einen regulären Ausdruck an der verwendet wird um die Wertmenge einzuschränken oder zu formatieren")]
        [DisplayName("RegularExpression")]
        [Column("cRegEx", TypeName = "nvarchar")]
        public virtual string RegEx
            {
                get { return Get(_regEx); }
                set { Set(ref _regEx, value); }
        }

        /// <summary>
        /// Database column cGruppeName of type nvarchar
        /// </summary>
        [Description("Name der Gruppe zu dem das Attribut gehört.")]
        [Column("cGruppeName", TypeName = "nvarchar")]
        [MaxLength(150)]
        public virtual string GruppeName
            {
                get { return Get(_gruppeName); }
                set { Set(ref _gruppeName, value); }
        }

        /// <summary>
        /// Database column nReadOnly of type tinyint
        /// </summary>
        [Description("Gibt an, ob das Attribut Read Only ist.")]
        [Column("nReadOnly", TypeName = "tinyint")]
        public virtual byte ReadOnly
            {
                get { return Get(_readOnly); }
                set { Set(ref _readOnly, value); }
        }

        /// <summary>
        /// Database column nAktivFuerArtikelOhneWarengruppe of type bit
        /// </summary>
        [Column("nAktivFuerArtikelOhneWarengruppe", TypeName = "bit")]
        public virtual bool AktivFuerArtikelOhneWarengruppe
            {
                get { return Get(_aktivFuerArtikelOhneWarengruppe); }
                set { Set(ref _aktivFuerArtikelOhneWarengruppe, value); }
        }

        /// <summary>
        /// Database column nIstPflichtfeld of type bit
        /// </summary>
        [Column("nIstPflichtfeld", TypeName = "bit")]
        public virtual bool? IstPflichtfeld
            {
                get { return Get(_istPflichtfeld); }
                set { Set(ref _istPflichtfeld, value); }
        }

        /// <summary>
        /// Database column cAttributId of type nvarchar
        /// </summary>
        [Column("cAttributId", TypeName = "nvarchar")]
        [MaxLength(255)]
        public virtual string AttributId
            {
                get { return Get(_attributId); }
                set { Set(ref _attributId, value); }
        }


        #endregion /Properties
		#region Constraints

		public static class Constraints
		{
        	public static readonly PrimaryKeyConstraint PK_dbo_tAttribut = new PrimaryKeyConstraint("PK_dbo_tAttribut", "kAttribut");
		}

		#endregion
		#region Copying
        
        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                AttributEntityBase? entity = item as AttributEntityBase;
                if (entity != null && entity is AttributEntityBase)
                {
	                    this.CopyTo(entity); 
				}
            }
        }

        protected virtual void CopyTo(AttributEntityBase entity)
        {
            
            entity._id = _id;
            entity._istMehrsprachig = _istMehrsprachig;
            entity._istFreifeld = _istFreifeld;
            entity._sortierung = _sortierung;
            entity._beschreibung = _beschreibung;
            entity._bezugstyp = _bezugstyp;
            entity._ausgabeweg = _ausgabeweg;
            entity._istStandard = _istStandard;
            entity._feldTypId = _feldTypId;
            entity._regEx = _regEx;
            entity._gruppeName = _gruppeName;
            entity._readOnly = _readOnly;
            entity._aktivFuerArtikelOhneWarengruppe = _aktivFuerArtikelOhneWarengruppe;
            entity._istPflichtfeld = _istPflichtfeld;
            entity._attributId = _attributId;

		}
		#endregion /Copying
	}
}
