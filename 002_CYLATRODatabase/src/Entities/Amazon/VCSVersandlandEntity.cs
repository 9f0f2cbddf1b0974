/*
 * Defines the entity for table tVCSVersandland in schema Amazon, with an identity key, a user id,
 * a two-character ISO code and an active flag. Each property reads and writes its protected
 * backing field through the Get and Set helpers of EntityBase. CopyTo copies those fields onto
 * another instance, and a nested class names the primary key constraint.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.SqlClient;
using CYLATRO.Database.Structure;

namespace CYLATRO.Database.Entities.Amazon
{
    /// <summary>
    /// Empty subclass that the repository uses as its entity type, while the columns live in the
    /// base class.
    /// </summary>
    public class VCSVersandlandEntity : VCSVersandlandEntityBase
    {
    }

    [Description("Versandländer für die VCS-Rechnungserstellung")]
    [Table("tVCSVersandland", Schema = "Amazon")]
    public class VCSVersandlandEntityBase : EntityBase
    {
        /// <summary>
        /// The fields are protected so CopyTo can assign them directly on another instance without
        /// going through Set.
        /// </summary>
        protected int _id;
        protected int _userId;
        protected string _iSO;
        protected bool _aktiv;

        [Description("Interne Id")]
        [Column("kVCSVersandland", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id
        {
            get { return Get<int>(_id); }
            set { Set(ref _id, value); }
        }

        [Description("Interne Id des Amazon-Kontos aus dbo.pf_user")]
        [Column("kUser", TypeName = "int")]
        public virtual int UserId
        {
            get { return Get<int>(_userId); }
            set { Set(ref _userId, value); }
        }

        [Description("ISO Code des Landes")]
        [Column("cISO", TypeName = "nvarchar")]
        [MaxLength(2)]
        public virtual string ISO
        {
            get { return Get<string>(_iSO); }
            set { Set(ref _iSO, value); }
        }

        [Description("Gibt an ob das Land berücksichtigt werden soll oder nicht")]
        [Column("nAktiv", TypeName = "bit")]
        public virtual bool Aktiv
        {
            get { return Get<bool>(_aktiv); }
            set { Set(ref _aktiv, value); }
        }

        /// <summary>
        /// Copies only when the target is a VCSVersandlandEntityBase, leaving any other EntityBase
        /// untouched, and writes fields directly, so the target's Set is never called.
        /// </summary>
        protected override void CopyTo(EntityBase item)
        {
            if (item is VCSVersandlandEntityBase obj)
            {
                obj._id = _id;
                obj._userId = _userId;
                obj._iSO = _iSO;
                obj._aktiv = _aktiv;
            }
        }

        public static class Constraints
        {
            /// <summary>
            /// The key covers the single column kVCSVersandland.
            /// </summary>
            public static readonly PrimaryKeyConstraint PK_Amazon_tVCSVersandland =
                new PrimaryKeyConstraint("PK_Amazon_tVCSVersandland", new[] {"kVCSVersandland"});
        }
    }
}
