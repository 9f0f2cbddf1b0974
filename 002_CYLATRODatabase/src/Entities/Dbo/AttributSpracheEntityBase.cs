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

    #region AttributSpracheEntityBase Documentation
    /// <summary>
    /// Object representation of Entity <c><b>dbo.tAttributSprache</b></c>. <br />
    /// </summary>
    [Table("tAttributSprache", Schema = "dbo")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    #endregion
    public class AttributSpracheEntityBase: EntityBase
    {
        protected System.Int32 _attributId;
        protected System.Int32 _spracheId;
        protected System.String _name;
        protected System.String _wertListe;

        
        #region Constructors
        
        public AttributSpracheEntityBase() : base() {}

        #endregion

        #region Properties

        /// <summary>
        /// Property for <c><b>kAttribut</b></c> (<c><b>int</b></c>).<br />
        /// <b>Summary:</b><br />
        /// Enthält den Referenzschlüssel auf das Attribut.
        /// </summary>
        [Column("kAttribut", TypeName="int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
		[Description("Enthält den Referenzschlüssel auf das Attribut.")]
        public virtual System.Int32 AttributId
        {
            get => Get(_attributId);
            set => Set(ref _attributId, value);
        }

        /// <summary>
        /// Property for <c><b>kSprache</b></c> (<c><b>int</b></c>).<br />
        /// <b>Summary:</b><br />
        /// Enthält den Referenzschlüssel auf die Sprache.
        /// </summary>
        [Column("kSprache", TypeName="int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
		[Description("Enthält den Referenzschlüssel auf die Sprache.")]
        public virtual System.Int32 SpracheId
        {
            get => Get(_spracheId);
            set => Set(ref _spracheId, value);
        }

        /// <summary>
        /// Property for <c><b>cName</b></c> (<c><b>nvarchar(255)</b></c>).<br />
        /// <b>Summary:</b><br />
        /// Name des Attributs in der jeweiligen Sprache
        /// </summary>
        [Column("cName", TypeName="nvarchar")]
		[MaxLength(255)]
        [DisplayName("Name")]
		[Description("Name des Attributs in der jeweiligen Sprache")]
        public virtual System.String Name
        {
            get => Get(_name);
            set => Set(ref _name, value);
        }

        /// <summary>
        /// Property for <c><b>cWertListe</b></c> (<c><b>nvarchar</b></c>).<br />
        /// <b>Summary:</b><br />
        /// Wertliste mit separierten stringvalues die als Optionen bereitgestellt werden
        /// </summary>
        [Column("cWertListe", TypeName="nvarchar")]
        [DisplayName("WertListe")]
		[Description("Wertliste mit separierten stringvalues die als Optionen bereitgestellt werden")]
        public virtual System.String WertListe
        {
            get => Get(_wertListe);
            set => Set(ref _wertListe, value);
        }
        #endregion

        protected override void CopyTo(EntityBase item)
        {
            if (item == null) return;
            
            var entity = item as AttributSpracheEntityBase;
            if (entity == null) return;
            
            this.CopyTo(entity);
        }
        
        protected virtual void CopyTo(AttributSpracheEntityBase entity)
        {
            entity._attributId = this._attributId;
            entity._spracheId = this._spracheId;
            entity._name = this._name;
            entity._wertListe = this._wertListe;
        }
        
        public static class Constraints
        {
            public static readonly CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tAttributSprache = new CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_dbo_tAttributSprache", "kAttribut", "kSprache");
        }
    }   
}
