namespace CYLATRO.Database.Entities.Dbo
{
    using System;
    #region Usings
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Diagnostics;
	
    using CYLATRO.Data.Contracts;
    #endregion Usings

	#region Using Aliases
	using AbstractEntity = CYLATRO.Database.Entities.EntityBase;
	using ModifiableBase = CYLATRO.Domain.Base.InterceptableObject;
	using Base = System.Object;
	#endregion Using Aliases

	public class EinheitEntity : EinheitEntityBase
	{
        public Data.Contracts.Keys.EinheitKey EinheitKey { get => new(Id); set => Set(kEinheit => Id = kEinheit, Id, value?.kEinheit ?? 0); }

		#region new entity logic

		public override int Id
		{
			get
			{
				return base.Id;
			}
			set
			{
				var changed = Set(id => base.Id = id, base.Id, value);
				if(changed)
				{
					OnPropertyChanged(nameof(EinheitKey));
				}
			}
		}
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
    /// Spezifiziert die Artikel Einheit wie bspw: Stück, Eimer, Paket.
    /// </summary>
    [DisplayName("Einheit")]
    [Description("Spezifiziert die Artikel Einheit wie bspw: Stück, Eimer, Paket.")]
    [Table("tEinheit", Schema = "dbo")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class EinheitEntityBase : EntityBase
    {
        #region Fields

        protected int _id;
		protected byte _istUnsichtbar;

        #endregion Fields

        #region Properties

        /// <summary>
		/// Primärschlüssel der Tabelle
        /// </summary>
        [Description("Primärschlüssel der Tabelle")]
		[Column("kEinheit", TypeName="int")]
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
		/// regelt Sichtbarkeit in Einheitenverwaltung, wird im Connector nicht benötigt
        /// </summary>
        [Description("regelt Sichtbarkeit in Einheitenverwaltung, wird im Connector nicht benötigt")]
        [DisplayName("Unsichtbar")]
		[Column("nIstUnsichtbar", TypeName="tinyint")]
		public virtual byte IstUnsichtbar
		{
			get
			{
				return Get<byte>(_istUnsichtbar, this.GetType().GetProperty(nameof(IstUnsichtbar)));
            }
			set
			{
				Set(ref _istUnsichtbar, value, nameof(IstUnsichtbar));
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
                var entity = item as EinheitEntityBase;
				
                if (entity != null)
                    CopyTo(entity);
            }
        }

        protected virtual void CopyTo(EinheitEntityBase entity)
        {
            entity._id = _id;
            entity._istUnsichtbar = _istUnsichtbar;
        }
		#endregion Copy
		#region Constraints

		public static class Constraints
		{
            public static readonly CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tEinheit = new("PK_dbo_tEinheit", new string[]{"kEinheit"});
		}
		#endregion Constraints
	}

	#endregion Entity
}
