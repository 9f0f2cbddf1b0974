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
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
	[Table("tShippingRule", Schema = "SCX")]
	public class ShippingRuleEntityBase : EntityBase
	{
		public static class Constraints {
			public static readonly CYLATRO.Database.Structure.PrimaryKeyConstraint PK_SCX_tShippingRule = new CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_SCX_tShippingRule", new string[] { "kShippingRule" } );
			public static readonly CYLATRO.Database.Structure.UniqueConstraint UQ_SCX_tShippingRule_kChannel_cCarrierId = new CYLATRO.Database.Structure.UniqueConstraint("UQ_SCX_tShippingRule_kChannel_cCarrierId", new string[] { "kChannel", "cCarrierId" } );
		}

		#region Fields

		protected int _id;
		protected int _channelId;
		protected string _carrierId;
		protected string _displayName;

		#endregion Fields

		#region Properties

		[Column("kShippingRule", TypeName = "int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		public virtual int Id
		{
			get { return Get<int>(_id); }
			set { Set<int>(ref _id, value); }
		}

		[Column("kChannel", TypeName = "int")]
		public virtual int ChannelId
		{
			get { return Get<int>(_channelId); }
			set { Set<int>(ref _channelId, value); }
		}

		[Column("cCarrierId", TypeName = "nvarchar")]
		[MaxLength(100)]
		public virtual string CarrierId
		{
			get { return Get<string>(_carrierId); }
			set { Set<string>(ref _carrierId, value); }
		}

		[Column("cDisplayName", TypeName = "nvarchar")]
		[MaxLength(150)]
		public virtual string DisplayName
		{
			get { return Get<string>(_displayName); }
			set { Set<string>(ref _displayName, value); }
		}

	#endregion Properties

	#region Entity Sync

		protected override void CopyTo(EntityBase item)
		{
			if (item != null)
			{
				var entity = item as ShippingRuleEntityBase;
				if (entity != null)
				{
					this.CopyTo(entity);
				}
			}
		}

		protected virtual void CopyTo(ShippingRuleEntityBase entity)
		{
			entity._id = _id;
			entity._channelId = _channelId;
			entity._carrierId = _carrierId;
			entity._displayName = _displayName;
		}

	#endregion Entity Sync

	#region Constructors

		/// <summary>
		/// Creates a new instance of the <see cref="ShippingRuleEntityBase" /> class.
		/// </summary>
		public ShippingRuleEntityBase() { }
	#endregion Constructors
	}
}
