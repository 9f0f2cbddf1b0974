using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;

namespace CYLATRO.Database.Entities.SCX
{
    /// <summary>
	/// Enthält die Preistypen des SCX-Kanals (entspricht den Wawi-Kundengruppen).
	/// </summary>
	[Description("Enthält die Preistypen des SCX-Kanals (entspricht den Wawi-Kundengruppen).")]
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
	[Table("tChannelPriceType", Schema = "SCX")]
	public class ChannelPriceTypeEntityBase : EntityBase
	{
		public static class Constraints {
			public static readonly CYLATRO.Database.Structure.PrimaryKeyConstraint PK_SCX_tChannelPriceType = new CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_SCX_tChannelPriceType", new string[] { "kChannelPriceType" } );
		}

		#region Fields

		protected int _id;
		protected int _channelId;
		protected int _shopId;
		protected string _priceTypeId;
		protected string _displayName;
		protected string _description;
		protected int? _kundenGruppeId;
		
		#endregion Fields
		
		#region Properties

		/// <summary>
		/// PK des Preistyps. Hat keine Bedeutung in der API.
		/// </summary>
		[Description("PK des Preistyps. Hat keine Bedeutung in der API.")]
		[Column("kChannelPriceType", TypeName = "int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		public virtual int Id
		{
			get { return Get<int>(_id); }
			set { Set<int>(ref _id, value); }
		}
		
		/// <summary>
		/// Verweis auf SCX.tChannel.
		/// </summary>
		[Description("Verweis auf SCX.tChannel.")]
		[Column("kChannel", TypeName = "int")]
		public virtual int ChannelId
		{
			get { return Get<int>(_channelId); }
			set { Set<int>(ref _channelId, value); }
		}
		
		/// <summary>
		/// Verweis auf dbo.tShop.
		/// </summary>
		[Description("Verweis auf dbo.tShop.")]
		[Column("kShop", TypeName = "int")]
		public virtual int ShopId
		{
			get { return Get<int>(_shopId); }
			set { Set<int>(ref _shopId, value); }
		}
		
		/// <summary>
		/// Eindeutige ID des Preistyps.
		/// </summary>
		[Description("Eindeutige ID des Preistyps.")]
		[Column("cPriceTypeId", TypeName = "nvarchar")]
		[MaxLength(100)]
		public virtual string PriceTypeId
		{
			get { return Get<string>(_priceTypeId); }
			set { Set<string>(ref _priceTypeId, value); }
		}
		
		/// <summary>
		/// Bezeichnung des Preistyps.
		/// </summary>
		[Description("Bezeichnung des Preistyps.")]
		[Column("cDisplayName", TypeName = "nvarchar")]
		public virtual string DisplayName
		{
			get { return Get<string>(_displayName); }
			set { Set<string>(ref _displayName, value); }
		}
		
		/// <summary>
		/// Beschreibung des Preistyps.
		/// </summary>
		[Description("Beschreibung des Preistyps.")]
		[Column("cDescription", TypeName = "nvarchar")]
		public virtual string Description
		{
			get { return Get<string>(_description); }
			set { Set<string>(ref _description, value); }
		}
		
		/// <summary>
		/// Entsprechende Kundengruppe in der Wawi. Verweis auf dbo.tKundenGruppe.
		/// </summary>
		[Description("Entsprechende Kundengruppe in der Wawi. Verweis auf dbo.tKundenGruppe.")]
		[Column("kKundenGruppe", TypeName = "int")]
		public virtual int? KundenGruppeId
		{
			get { return Get<int?>(_kundenGruppeId); }
			set { Set<int?>(ref _kundenGruppeId, value); }
		}
		
		#endregion Properties
        
        #region Entity Sync

		protected override void CopyTo(EntityBase item)
		{
			if (item != null)
			{
				var entity = item as ChannelPriceTypeEntityBase;
				if (entity != null)
				{
					this.CopyTo(entity);
				}
			}
		}

		protected virtual void CopyTo(ChannelPriceTypeEntityBase entity)
		{
			entity._id = _id;
			entity._channelId = _channelId;
			entity._shopId = _shopId;
			entity._priceTypeId = _priceTypeId;
			entity._displayName = _displayName;
			entity._description = _description;
			entity._kundenGruppeId = _kundenGruppeId;
		}

		#endregion Entity Sync

		#region Constructors
		
		/// <summary>
		/// Creates a new instance of the <see cref="ChannelPriceTypeEntityBase" /> class.
		/// </summary>
		public ChannelPriceTypeEntityBase() { }
		#endregion Constructors
	}
}
