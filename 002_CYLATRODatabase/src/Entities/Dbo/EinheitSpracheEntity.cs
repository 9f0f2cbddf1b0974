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

	public class EinheitSpracheEntity : EinheitSpracheEntityBase
	{
        public CYLATRO.Data.Contracts.Keys.EinheitKey EinheitKey { get => new(EinheitId); set => Set(kEinheit => EinheitId = kEinheit, EinheitId, value?.kEinheit ?? 0); }
        public CYLATRO.Data.Contracts.Keys.SpracheKey SpracheKey { get => new(SpracheId == 0 ? -1 : SpracheId); set => Set(kSprache => SpracheId = kSprache, SpracheId, value?.kSprache ?? 0); }

		#region new entity logic

		public override int EinheitId
		{
			get
			{
				return base.EinheitId;
			}
			set
			{
				var changed = Set(id => base.EinheitId = id, base.EinheitId, value);
				if(changed)
				{
					OnPropertyChanged(nameof(EinheitKey));
				}
			}
		}

		public override int SpracheId
		{
			get
			{
				return base.SpracheId;
			}
			set
			{
				var changed = Set(id => base.SpracheId = id, base.SpracheId, value);
				if(changed)
				{
					OnPropertyChanged(nameof(SpracheKey));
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
    /// Diese Tabelle enthält die lokale Einheitensprache.
    /// </summary>
    [Description("Diese Tabelle enthält die lokale Einheitensprache.")]
    [Table("tEinheitSprache", Schema = "dbo")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class EinheitSpracheEntityBase : EntityBase
    {
        #region Fields

        protected int _einheitId;
		protected int _spracheId;
		protected string _name;

        #endregion Fields

        #region Properties

        /// <summary>
		/// Verweis auf den Primärschlüssel der Tabelle dbo.tEinheit
        /// </summary>
        [Description("Verweis auf den Primärschlüssel der Tabelle dbo.tEinheit")]
		[Column("kEinheit", TypeName="int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int EinheitId
		{
			get
			{
				return Get<int>(_einheitId, this.GetType().GetProperty(nameof(EinheitId)));
            }
			set
			{
				Set(ref _einheitId, value, nameof(EinheitId));
			}
		}

		/// <summary>
		/// Verweis auf den Primärschlüssel der Tabelle dbo.tSpracheUsed
        /// </summary>
        [Description("Verweis auf den Primärschlüssel der Tabelle dbo.tSpracheUsed")]
		[Column("kSprache", TypeName="int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int SpracheId
		{
			get
			{
				return Get<int>(_spracheId, this.GetType().GetProperty(nameof(SpracheId)));
            }
			set
			{
				Set(ref _spracheId, value, nameof(SpracheId));
			}
		}

		/// <summary>
		/// Enthält den Einheitennamen in der zugewiesenen Sprache.
        /// </summary>
        [Description("Enthält den Einheitennamen in der zugewiesenen Sprache.")]
        [DisplayName("Bezeichnung")]
		[Column("cName", TypeName="nvarchar")]
		[MaxLength(255)]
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
                var entity = item as EinheitSpracheEntityBase;
				
                if (entity != null)
                    CopyTo(entity);
            }
        }

        protected virtual void CopyTo(EinheitSpracheEntityBase entity)
        {
            entity._einheitId = _einheitId;
            entity._spracheId = _spracheId;
            entity._name = _name;
        }
		#endregion Copy
		#region Constraints

		public static class Constraints
		{
            public static readonly CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tEinheitSprache = new("PK_dbo_tEinheitSprache", new string[]{"kEinheit", "kSprache"});
		}
		#endregion Constraints
	}

	#endregion Entity
}
