namespace CYLATRO.Database.Entities.Amazon
{
	using CYLATRO.Database.Structure;
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
	[System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.ComponentModel.DataAnnotations.Schema.TableAttribute("tVcsRechnungskorrekturherkunft", Schema="Amazon")]
	[global::System.ComponentModel.DescriptionAttribute("Aufträge zu denen eine VCS Rechnungskorrektur erstellt wurde")]
	public class VcsRechnungskorrekturherkunftEntityBase : EntityBase
	{
		
		protected int _userId;
		
		protected string _orderId;
		
		protected byte _vcsTyp;

		[global::System.ComponentModel.DescriptionAttribute("Interne Id des Amazon-Kontos aus dbo.pf_user")]
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("kUser", TypeName="int")]
		public virtual int UserId
		{
			get { return Get(_userId, "UserId"); }
			set { Set(ref _userId, value, "UserId"); }
		}
		
		[global::System.ComponentModel.DescriptionAttribute("Amazon OrderId")]
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("cOrderId", TypeName="nvarchar")]
		[global::System.ComponentModel.DataAnnotations.MaxLengthAttribute(19)]
		public virtual string OrderId
		{
			get { return Get(_orderId, "OrderId"); }
			set { Set(ref _orderId, value, "OrderId"); }
		}
		
		[global::System.ComponentModel.DescriptionAttribute("VCS-Typ mit dem die Rechnungskorrektur erstellt wurde. VCS(1), VCS-Lite(2)")]
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("nVcsTyp", TypeName="tinyint")]
		public virtual byte VcsTyp
		{
			get { return Get(_vcsTyp, "VcsTyp"); }
			set { Set(ref _vcsTyp, value, "VcsTyp"); }
		}
		
		protected override void CopyTo(EntityBase item)
		{
			if (item == null)
			{
				return;
			}
			VcsRechnungskorrekturherkunftEntityBase entity = item as VcsRechnungskorrekturherkunftEntityBase;
			if (entity == null)
			{
				return;
			}
			CopyTo(entity);
		}
		
		protected virtual void CopyTo(VcsRechnungskorrekturherkunftEntityBase entity)
		{
			entity._userId = _userId;
			entity._orderId = _orderId;
			entity._vcsTyp = _vcsTyp;
		}
		
		public static class Constraints
		{
			
			public static readonly UniqueConstraint UQ_Amazon_tVcsRechnungskorrekturherkunft_cOrderId_kUser = new UniqueConstraint("UQ_Amazon_tVcsRechnungskorrekturherkunft_cOrderId_kUser", "cOrderId", "kUser");
		}
	}
}
