namespace CYLATRO.Database.Entities.Dbo
{
    using System;
    using System.Collections.Generic;
    #region Usings
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Diagnostics;
	
    using CYLATRO.Data.Contracts;
    using cylatroTools.Attributes;
    #endregion Usings

	#region Using Aliases
	using AbstractEntity = CYLATRO.Database.Entities.EntityBase;
	using ModifiableBase = CYLATRO.Domain.Base.InterceptableObject;
	using Base = System.Object;
	#endregion Using Aliases

	public class EbayUsertexteEntity : EbayUsertexteEntityBase
	{
        public Data.Contracts.Keys.EbayUserKey EbayUserKey { get => new(EbayUserId ?? 0); set => Set(kEbayUser => EbayUserId = kEbayUser, EbayUserId, value?.kEbayUser); }
        public Data.Contracts.Keys.EbayUserTexteKey EbayUserTexteKey { get => new(EbayUserTexteId); set => Set(kEbayUserTextId => EbayUserTexteId = kEbayUserTextId, EbayUserTexteId, value?.kEbayUserTextId ?? 0); }

		#region new entity logic

		public override System.Nullable<int> EbayUserId
		{
			get
			{
				return base.EbayUserId;
			}
			set
			{
				var changed = Set(id => base.EbayUserId = id, base.EbayUserId, value);
				if(changed)
				{
					OnPropertyChanged(nameof(EbayUserKey));
				}
			}
		}

		public override int EbayUserTexteId
		{
			get
			{
				return base.EbayUserTexteId;
			}
			set
			{
				var changed = Set(id => base.EbayUserTexteId = id, base.EbayUserTexteId, value);
				if(changed)
				{
					OnPropertyChanged(nameof(EbayUserTexteKey));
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
    using System.Collections.Generic;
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

    [Table("ebay_usertexte", Schema = "dbo")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class EbayUsertexteEntityBase : EntityBase
    {
        #region Fields

        protected int _ebayUserTexteId;
		protected System.Nullable<int> _ebayUserId;
		protected string _tagName;
		protected string _text;

        #endregion Fields

        #region Properties

        [Visible(VisibleAttributeModes.Default | VisibleAttributeModes.List | VisibleAttributeModes.Details)]
		[Column("kEbayUserTexte", TypeName="int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
		public virtual int EbayUserTexteId
		{
			get
			{
				return Get<int>(_ebayUserTexteId, this.GetType().GetProperty(nameof(EbayUserTexteId)));
            }
			set
			{
				Set(ref _ebayUserTexteId, value, nameof(EbayUserTexteId));
			}
		}

		
        [Visible(VisibleAttributeModes.Default | VisibleAttributeModes.List | VisibleAttributeModes.Details)]
		[Column("kEbayUser", TypeName="int")]
		public virtual System.Nullable<int> EbayUserId
		{
			get
			{
				return Get<System.Nullable<int>>(_ebayUserId, this.GetType().GetProperty(nameof(EbayUserId)));
            }
			set
			{
				Set(ref _ebayUserId, value, nameof(EbayUserId));
			}
		}

		
        [Visible(VisibleAttributeModes.Default | VisibleAttributeModes.List | VisibleAttributeModes.Details)]
		[Column("cTagName", TypeName="nvarchar")]
		[MaxLength(255)]
		public virtual string TagName
		{
			get
			{
				return Get<string>(_tagName, this.GetType().GetProperty(nameof(TagName)));
            }
			set
			{
				Set(ref _tagName, value, nameof(TagName));
			}
		}

		
        [Visible(VisibleAttributeModes.Default | VisibleAttributeModes.List | VisibleAttributeModes.Details)]
		[Column("cText", TypeName="nvarchar")]
		public virtual string Text
		{
			get
			{
				return Get<string>(_text, this.GetType().GetProperty(nameof(Text)));
            }
			set
			{
				Set(ref _text, value, nameof(Text));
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
                var entity = item as EbayUsertexteEntityBase;
				
                if (entity != null)
                    CopyTo(entity);
            }
        }

        protected virtual void CopyTo(EbayUsertexteEntityBase entity)
        {
            entity._ebayUserTexteId = _ebayUserTexteId;
            entity._ebayUserId = _ebayUserId;
            entity._tagName = _tagName;
            entity._text = _text;
        }
		#endregion Copy
		#region Constraints

		public static class Constraints
		{
            public static readonly CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_ebay_usertexte = new("PK_dbo_ebay_usertexte", new string[]{"kEbayUserTexte"});
		}
		#endregion Constraints
	}

	#endregion Entity
}
