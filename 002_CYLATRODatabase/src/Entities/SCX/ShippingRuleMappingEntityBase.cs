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
	/// Enthält die SCX-ShippingRule-Versandart-Mappings.
	/// </summary>
	[Description("Enthält die SCX-ShippingRule-Versandart-Mappings.")]
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
	[Table("tShippingRuleMapping", Schema = "SCX")]
	public class ShippingRuleMappingEntityBase : EntityBase
	{
		public static class Constraints {
			public static readonly CYLATRO.Database.Structure.PrimaryKeyConstraint PK_SCX_tShippingRuleMapping = new CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_SCX_tShippingRuleMapping", new string[] { "kVersandart", "kShop" } );
		}

		#region Fields

		protected int _versandartId;
		protected int _shopId;
		protected int _shippingRuleId;
		
		#endregion Fields
		
		#region Properties

		[Column("kVersandart", TypeName = "int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int VersandartId
		{
			get { return Get<int>(_versandartId); }
			set { Set<int>(ref _versandartId, value); }
		}
		
		[Column("kShop", TypeName = "int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int ShopId
		{
			get { return Get<int>(_shopId); }
			set { Set<int>(ref _shopId, value); }
		}
		
		[Column("kShippingRule", TypeName = "int")]
		public virtual int ShippingRuleId
		{
			get { return Get<int>(_shippingRuleId); }
			set { Set<int>(ref _shippingRuleId, value); }
		}
		
		#endregion Properties
        
        #region Entity Sync

		protected override void CopyTo(EntityBase item)
		{
			if (item != null)
			{
				var entity = item as ShippingRuleMappingEntityBase;
				if (entity != null)
				{
					this.CopyTo(entity);
				}
			}
		}

		protected virtual void CopyTo(ShippingRuleMappingEntityBase entity)
		{
			entity._versandartId = _versandartId;
			entity._shopId = _shopId;
			entity._shippingRuleId = _shippingRuleId;
		}

		#endregion Entity Sync

		#region Constructors
		
		/// <summary>
		/// Creates a new instance of the <see cref="ShippingRuleMappingEntityBase" /> class.
		/// </summary>
		public ShippingRuleMappingEntityBase() { }
		#endregion Constructors
	}
}
