using System;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using CYLATRO.Database;
using CYLATRO.Domain.Base;
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Database.Entities.Dbo
{
    [Table("tVoucherCloudLogeintrag", Schema = "dbo")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class VoucherCloudLogeintragEntityBase : EntityBase
    {
        #region Constraints
        public static class Constraints
        {
            public readonly static global::CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tVoucherCloudLogeintrag = new global::CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_dbo_tVoucherCloudLogeintrag", new string[] { "kVoucherCloudLogeintrag" });
        }
        #endregion

        protected int _id;
        protected DateTime _zeitpunkt;
        protected byte _schweregrad;
        protected int? _shopId;
        protected string _meldung;

        [Column("kVoucherCloudLogeintrag", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id
        {
            get { return Get<int>(_id); }
            set { Set<int>(ref _id, value); }
        }

        [Column("dZeitpunkt", TypeName = "datetime")]
        public virtual System.DateTime Zeitpunkt
        {
            get { return Get<System.DateTime>(_zeitpunkt); }
            set { Set<System.DateTime>(ref _zeitpunkt, value); }
        }

        [Column("nSchweregrad", TypeName = "tinyint")]
        public virtual byte Schweregrad
        {
            get { return Get<byte>(_schweregrad); }
            set { Set<byte>(ref _schweregrad, value); }
        }

        [Column("kShop", TypeName = "int")]
        public virtual int? ShopId
        {
            get { return Get<int?>(_shopId); }
            set { Set<int?>(ref _shopId, value); }
        }

        [Column("cMeldung", TypeName = "nvarchar")]
        [MaxLength(2048)]
        public virtual string Meldung
        {
            get { return Get<string>(_meldung); }
            set { Set<string>(ref _meldung, value); }
        }

		protected override void CopyTo (EntityBase item)
		{
			if (item != null) 
			{
				var entity = item as global::CYLATRO.Database.Entities.Dbo.VoucherCloudLogeintragEntityBase;
				if (entity != null)
					CopyTo(entity);
			}
		}

		protected virtual void CopyTo (global::CYLATRO.Database.Entities.Dbo.VoucherCloudLogeintragEntityBase entity)
		{
			entity._id = this._id;
			entity._zeitpunkt = this._zeitpunkt;
			entity._schweregrad = this._schweregrad;
			entity._shopId = this._shopId;
			entity._meldung = this._meldung;
		}
    }
}
