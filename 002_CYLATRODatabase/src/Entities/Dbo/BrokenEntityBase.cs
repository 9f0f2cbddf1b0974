using System;
using CYLATRO.Database.Entities;
using CYLATRO.Database.Converter;

namespace CYLATRO.Database.Entities.Dbo
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;

    #region BrokenEntityBase Documentation
    /// <summary>
    /// Object representation of Entity <c><b>dbo.tBroken</b></c>. <br />
    /// </summary>
    [Table("tBroken", Schema = "dbo")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    #endregion
    public class BrokenEntityBase: EntityBase
    {
        protected System.String _broken;
        protected System.DateTime? _datum;
        protected System.String _key;

        
        #region Constructors
        
        public BrokenEntityBase() : base() {}

        #endregion

        #region Properties

        /// <summary>
        /// Property for <c><b>cBroken</b></c> (<c><b>nvarchar(1024)</b></c>).
        /// </summary>
        [Column("cBroken", TypeName="nvarchar")]
		[MaxLength(1024)]
        public virtual System.String Broken
        {
            get => Get(_broken);
            set => Set(ref _broken, value);
        }

        /// <summary>
        /// Property for <c><b>dDatum</b></c> (<c><b>datetime</b></c>).
        /// </summary>
        [Column("dDatum", TypeName="datetime")]
        public virtual System.DateTime? Datum
        {
            get => Get(_datum);
            set => Set(ref _datum, value);
        }

        /// <summary>
        /// Property for <c><b>cKey</b></c> (<c><b>nvarchar(255)</b></c>).
        /// </summary>
        [Column("cKey", TypeName="nvarchar")]
		[MaxLength(255)]
        public virtual System.String Key
        {
            get => Get(_key);
            set => Set(ref _key, value);
        }
        #endregion

        protected override void CopyTo(EntityBase item)
        {
            if (item == null) return;
            
            var entity = item as BrokenEntityBase;
            if (entity == null) return;
            
            this.CopyTo(entity);
        }
        
        protected virtual void CopyTo(BrokenEntityBase entity)
        {
            entity._broken = this._broken;
            entity._datum = this._datum;
            entity._key = this._key;
        }
    }   
}
