using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using cylatroTools;
using cylatroTools.Attributes;

using CYLATRO.Database.Structure;

namespace CYLATRO.Database.Entities.Dbo
{
    /// <summary>
    /// Schema: dbo
    /// Table: tWebshopModule
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0"), System.Diagnostics.DebuggerNonUserCode, Table("tWebshopModule", Schema="dbo")]
    public class WebshopModuleEntityBase : EntityBase
    {
	#region Initialization

        public WebshopModuleEntityBase() { }

        protected string _aPIKey;
        protected string _lizenzkey;
        protected string _name;
        protected string _iD;
	#endregion
        #region Properties

		
                /// <summary>
        /// Database table column info:
        /// Attributes: Key 
        /// Default value is null
        /// Column name: cAPIKey with type character varying(255)
        /// </summary>
        [Column("cAPIKey", TypeName = "nvarchar")]
        [MaxLength(255)]        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual System.String APIKey
        {
            get { return Get(_aPIKey); }
            set { Set(ref _aPIKey, value); }
        }
		
                /// <summary>
        /// Database table column info:
        /// Attributes: Key 
        /// Default value is null
        /// Column name: cLizenzkey with type character varying(255)
        /// </summary>
        [Column("cLizenzkey", TypeName = "nvarchar")]
        [MaxLength(255)]        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual System.String Lizenzkey
        {
            get { return Get(_lizenzkey); }
            set { Set(ref _lizenzkey, value); }
        }
		
                /// <summary>
        /// Database table column info:
        /// Attributes: None 
        /// Default value is null
        /// Column name: cName with type character varying(255)
        /// </summary>
        [Column("cName", TypeName = "nvarchar")]
        [MaxLength(255)]        public virtual System.String Name
        {
            get { return Get(_name); }
            set { Set(ref _name, value); }
        }
		
                /// <summary>
        /// Database table column info:
        /// Attributes: None 
        /// Default value is null
        /// Column name: cID with type character varying(255)
        /// </summary>
        [Column("cID", TypeName = "nvarchar")]
        [MaxLength(255)]        public virtual System.String ID
        {
            get { return Get(_iD); }
            set { Set(ref _iD, value); }
        }
	#endregion

		public static class Constraints
		{
			public static readonly PrimaryKeyConstraint PK_dbo_tWebshopModule = new PrimaryKeyConstraint("PK_dbo_tWebshopModule", new[] { "cAPIKey", "cLizenzkey" });
		}

	#region Copy

		protected override void CopyTo(EntityBase item)
		{			
			if(item != null)
			{
				var entity = item as WebshopModuleEntityBase;
				if(entity != null)
					CopyTo(entity);
			}
		}

		protected virtual void CopyTo(WebshopModuleEntityBase entity)
        {
            entity._aPIKey = this._aPIKey;
            entity._lizenzkey = this._lizenzkey;
            entity._name = this._name;
            entity._iD = this._iD;
        }

	#endregion
	}
}
