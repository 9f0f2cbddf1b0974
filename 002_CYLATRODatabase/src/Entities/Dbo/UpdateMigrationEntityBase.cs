namespace CYLATRO.Database.Entities.Dbo
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.Diagnostics;
    using System.ServiceModel;
    using CYLATRO.Domain.Base;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.ComponentModel.DataAnnotations;

    using CYLATRO.Database.Structure;

    ///<Summary>
    ///Represents the <see cref="CYLATRO.Database.Repositories.Dbo.UpdateMigrationRepository"/> data object base class.
    ///</Summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    [Table("tUpdateMigration", Schema = "dbo")]
    public class UpdateMigrationEntityBase : EntityBase
    {
        #region Constraints

        public static class Constraints
        {
            public static readonly PrimaryKeyConstraint PK_dbo_tUpdateMigration = new PrimaryKeyConstraint("PK_dbo_tUpdateMigration", "kUpdateMigration");
            public static readonly UniqueConstraint UQ_dbo_tUpdateMigration_cSqlId = new UniqueConstraint("UQ_dbo_tUpdateMigration_cSqlId", "cSqlId");
        }
        #endregion

        #region Fields

        protected string _version;

        protected byte[] _hash;

        protected string _objectname;

        protected string _error;

        protected string _sqlId;

        protected int _id;
        #endregion

        #region Properties

        ///<Summary>
        ///Gets or sets the value of the <c>cVersion</c> column in the table.
        ///Data type [nvarchar](20)
        ///</Summary>
        [Column("cVersion", TypeName="nvarchar")]
        [MaxLength(20)]
        public virtual string Version
        {
            get { return Get(ref _version); }
            set { Set(ref _version, value); }
        }

        ///<Summary>
        ///Gets or sets the value of the <c>bHash</c> column in the table.
        ///Data type [varbinary](-1)
        ///</Summary>
        [Column("bHash", TypeName="varbinary")]
        public virtual byte[] Hash
        {
            get { return Get(ref _hash); }
            set { Set(ref _hash, value); }
        }

        ///<Summary>
        ///Gets or sets the value of the <c>cObjectname</c> column in the table.
        ///Data type [nvarchar](250)
        ///</Summary>
        [Column("cObjectname", TypeName="nvarchar")]
        [MaxLength(250)]
        public virtual string Objectname
        {
            get { return Get(ref _objectname); }
            set { Set(ref _objectname, value); }
        }

        ///<Summary>
        ///Gets or sets the value of the <c>cError</c> column in the table.
        ///Data type [nvarchar](-1)
        ///</Summary>
        [Column("cError", TypeName="nvarchar")]
        public virtual string Error
        {
            get { return Get(ref _error); }
            set { Set(ref _error, value); }
        }

        ///<Summary>
        ///Gets or sets the value of the <c>cSqlId</c> column in the table.
        ///Data type [nvarchar](150)
        ///</Summary>
        [Column("cSqlId", TypeName="nvarchar")]
        [MaxLength(150)]
        public virtual string SqlId
        {
            get { return Get(ref _sqlId); }
            set { Set(ref _sqlId, value); }
        }

        ///<Summary>
        ///Gets or sets the value of the <c>kUpdateMigration</c> column in the table.
        ///Data type [int](32)
        ///</Summary>
        [Column("kUpdateMigration", TypeName="int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id
        {
            get { return Get(ref _id); }
            set { Set(ref _id, value); }
        }
        #endregion

        #region CopyTo
        protected override void CopyTo(EntityBase item)
        {
            if (item == null) return;

            var targetTyped = item as UpdateMigrationEntityBase;
            if (targetTyped != null) {
                CopyTo(targetTyped);
            }

        }

        ///<Summary>
        ///Copies the current instance of <see cref="UpdateMigrationEntityBase"/> to another instance.
        ///</Summary>
        protected virtual void CopyTo(UpdateMigrationEntityBase entity) // NOSONAR
        {
            entity._version = _version;
            entity._hash = _hash;
            entity._objectname = _objectname;
            entity._error = _error;
            entity._sqlId = _sqlId;
            entity._id = _id;
        }
        #endregion
    }
}
