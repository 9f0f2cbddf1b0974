using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using CYLATRO.Database;
using CYLATRO.Domain.Base;
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Database.Entities.Dbo
{
    [Table("tUmlagerungPos", Schema = "dbo")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class UmlagerungPosEntityBase : EntityBase
    {
        #region Constraints
        public static class Constraints
        {
            public readonly static global::CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tUmlagerungPos = new global::CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_dbo_tUmlagerungPos", new string[] { "kUmlagerungPos" });
        }
        #endregion

        protected int _id;
        protected int _umlagerungId;
        protected int _auftragPositionId;
        protected string _sellerSku;

        [Column("kUmlagerungPos", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id
        {
            get { return Get<int>(_id); }
            set { Set<int>(ref _id, value); }
        }

        [Column("kUmlagerung", TypeName = "int")]
        public virtual int UmlagerungId
        {
            get { return Get<int>(_umlagerungId); }
            set { Set<int>(ref _umlagerungId, value); }
        }

        [Column("kAuftragPosition", TypeName = "int")]
        public virtual int AuftragPositionId
        {
            get { return Get<int>(_auftragPositionId); }
            set { Set<int>(ref _auftragPositionId, value); }
        }

        [Column("cSellerSku", TypeName = "nvarchar")]
        [MaxLength(100)]
        public virtual string SellerSku
        {
            get { return Get<string>(_sellerSku); }
            set { Set<string>(ref _sellerSku, value); }
        }

		protected override void CopyTo (EntityBase item)
		{
			if (item != null) 
			{
				var entity = item as global::CYLATRO.Database.Entities.Dbo.UmlagerungPosEntityBase;
				if (entity != null)
					CopyTo(entity);
			}
		}

		protected virtual void CopyTo (global::CYLATRO.Database.Entities.Dbo.UmlagerungPosEntityBase entity)
		{
			entity._id = this._id;
			entity._umlagerungId = this._umlagerungId;
			entity._auftragPositionId = this._auftragPositionId;
			entity._sellerSku = this._sellerSku;
		}
    }
}
