namespace CYLATRO.Database.Entities.Dbo
{
    using System;
    #region Usings
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Diagnostics;
	#endregion Usings

	#region Using Aliases
	using AbstractEntity = CYLATRO.Database.Entities.EntityBase;
	using ModifiableBase = CYLATRO.Domain.Base.InterceptableObject;
	using Base = System.Object;
	#endregion Using Aliases

	public class FeldTypEntity : FeldTypEntityBase
	{
		#region new entity logic
		#endregion new entity logic
	}
}
namespace CYLATRO.Database.Entities.Dbo
{
    #region Usings

    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Diagnostics;

	using CYLATRO.Data.Contracts;
	using CYLATRO.Database.Structure;
    using cylatroTools.Attributes;

    #endregion Usings

	#region Using Aliases
	using AbstractEntity = EntityBase;
	using Base = System.Object;
	#endregion Using Aliases

    #region Entity

    /// <summary>
    /// Typ eines definierten semantischen Feldes welches mit einem primitiven Datentyp verknüpft ist
    /// </summary>
    [DisplayName("FeldTyp")]
    [Description("Typ eines definierten semantischen Feldes welches mit einem primitiven Datentyp verknüpft ist")]
    [Table("tFeldTyp", Schema = "dbo")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class FeldTypEntityBase : EntityBase
    {
        #region Fields

        protected int _id;
		protected string _name;
		protected byte _datenTyp;
		protected string _regEx;

        #endregion Fields

        #region Properties

        /// <summary>
		/// Primärschlüssel der Tabelle
        /// </summary>
        [Description("Primärschlüssel der Tabelle")]
		[Column("kFeldTyp", TypeName="int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		public virtual int Id
		{
			get
			{
				return Get<int>(_id, this.GetType().GetProperty(nameof(Id)));
            }
			set
			{
				Set(ref _id, value, nameof(Id));
			}
		}

		/// <summary>
		/// Name des semantischen Feldes
        /// </summary>
        [Description("Name des semantischen Feldes")]
        [DisplayName("FeldName")]
		[Column("cName", TypeName="nvarchar")]
		[MaxLength(300)]
		public virtual string Name
		{
			get
			{
				return Get<string>(_name, this.GetType().GetProperty(nameof(Name)));
            }
			set
			{
				Set(ref _name, value, nameof(Name));
			}
		}

		/// <summary>
		/// Gibt den primitiven Datentypen an der verwendet wird um dieses Feld zu speichern
        /// </summary>
        [Description("Gibt den primitiven Datentypen an der verwendet wird um dieses Feld zu speichern")]
        [DisplayName("DatenTyp")]
		[Column("nDatenTyp", TypeName="tinyint")]
		public virtual byte DatenTyp
		{
			get
			{
				return Get<byte>(_datenTyp, this.GetType().GetProperty(nameof(DatenTyp)));
            }
			set
			{
				Set(ref _datenTyp, value, nameof(DatenTyp));
			}
		}

		/// <summary>
		/// Gibt einen regulären Ausdruck an der verwendet wird um die Wertmenge einzuschränken oder zu formatieren
        /// </summary>
        [Description("Gibt einen regulären Ausdruck an der verwendet wird um die Wertmenge einzuschränken oder zu formatieren")]
        [DisplayName("RegularExpression")]
		[Column("cRegEx", TypeName="nvarchar")]
		public virtual string RegEx
		{
			get
			{
				return Get<string>(_regEx, this.GetType().GetProperty(nameof(RegEx)));
            }
			set
			{
				Set(ref _regEx, value, nameof(RegEx));
			}
		}

        #endregion Properties

		#region Database-Relationinfo

        #endregion Database-Relationinfo

		#region Connector-spezifische Felder

        #endregion Connector-spezifische Felder

		#region Lazy loading

		#endregion Lazy loading

		#region Copy
        protected override void CopyTo(AbstractEntity item)
        {
            if (item != null)
            {
                var entity = item as FeldTypEntityBase;
				
                if (entity != null)
                    CopyTo(entity);
            }
        }

        protected virtual void CopyTo(FeldTypEntityBase entity)
        {
            entity._id = _id;
            entity._name = _name;
            entity._datenTyp = _datenTyp;
            entity._regEx = _regEx;
        }
		#endregion Copy
		#region Constraints

		public static class Constraints
		{
            public static readonly CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tFeldTyp = new("PK_dbo_tFeldTyp", new string[]{"kFeldTyp"});
		}
		#endregion Constraints
	}

	#endregion Entity
}
