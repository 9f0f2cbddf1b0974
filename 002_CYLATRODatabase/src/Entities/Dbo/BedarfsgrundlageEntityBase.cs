using System;
using CYLATRO.Database.Entities;
using CYLATRO.Database.Converter;

namespace CYLATRO.Database.Entities.Dbo
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;

    #region BedarfsgrundlageEntityBase Documentation
    /// <summary>
    /// Object representation of Entity <c><b>dbo.tBedarfsgrundlage</b></c>. <br />
    /// </summary>
    [Table("tBedarfsgrundlage", Schema = "dbo")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    #endregion
    public class BedarfsgrundlageEntityBase: EntityBase
    {
        protected System.Int32 _id;
        protected System.String _name;
        protected System.Byte _aktiv;
        protected System.Byte _typ = 0;

        
        #region Constructors
        
        public BedarfsgrundlageEntityBase() : base() {}

        #endregion

        #region Properties

        /// <summary>
        /// Property for <c><b>kBedarfsgrundlage</b></c> (<c><b>int</b></c>).
        /// </summary>
        [Column("kBedarfsgrundlage", TypeName="int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual System.Int32 Id
        {
            get => Get(_id);
            set => Set(ref _id, value);
        }

        /// <summary>
        /// Property for <c><b>cName</b></c> (<c><b>nvarchar(255)</b></c>).
        /// </summary>
        [Column("cName", TypeName="nvarchar")]
		[MaxLength(255)]
        public virtual System.String Name
        {
            get => Get(_name);
            set => Set(ref _name, value);
        }

        /// <summary>
        /// Property for <c><b>nAktiv</b></c> (<c><b>tinyint</b></c>).
        /// </summary>
        [Column("nAktiv", TypeName="tinyint")]
        public virtual System.Byte Aktiv
        {
            get => Get(_aktiv);
            set => Set(ref _aktiv, value);
        }

        /// <summary>
        /// Property for <c><b>nTyp</b></c> (<c><b>tinyint</b></c>).<br />
        /// <b>Summary:</b><br />
        /// Typ Startbereiche oder Zielbereiche
        /// </summary>
        [Column("nTyp", TypeName="tinyint")]
		[Description("Typ Startbereiche oder Zielbereiche")]
        public virtual System.Byte Typ
        {
            get => Get(_typ);
            set => Set(ref _typ, value);
        }
        #endregion

        protected override void CopyTo(EntityBase item)
        {
            if (item == null) return;
            
            var entity = item as BedarfsgrundlageEntityBase;
            if (entity == null) return;
            
            this.CopyTo(entity);
        }
        
        protected virtual void CopyTo(BedarfsgrundlageEntityBase entity)
        {
            entity._id = this._id;
            entity._name = this._name;
            entity._aktiv = this._aktiv;
            entity._typ = this._typ;
        }
                
        public static class Constraints
        {
            public static readonly CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tBedarfsgrundlage = new CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_dbo_tBedarfsgrundlage", "kBedarfsgrundlage");
        }
    }   
}
