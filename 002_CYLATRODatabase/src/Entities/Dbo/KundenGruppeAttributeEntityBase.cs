namespace CYLATRO.Database.Entities.Dbo
{
    using CYLATRO.Database.Entities;
    using CYLATRO.Database.Structure;
    using CYLATRO.Domain.Base;
    using CYLATRO.Shared.Threading;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Concurrent;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Diagnostics;
    using System.Linq.Expressions;
    using System.Web;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// In der Tabelle werden Attribute zu Kundengruppen gespeichert
    /// </summary>
    [Description(@"In der Tabelle werden Attribute zu Kundengruppen gespeichert")]
    [Table("tKundenGruppeAttribute", Schema="dbo")]
    [DebuggerNonUserCode]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    public partial class KundenGruppeAttributeEntityBase : global::CYLATRO.Database.Entities.EntityBase
    {    
    
    	public static class Constraints
    	{
    		/// <summary>
    		/// dbo.tKundenGruppeAttribute
    		/// PK_dbo_tKundenGruppeAttribute
    		/// PRIMARY KEY CLUSTERED 
    		/// kKundenGruppeAttribute
    		/// </summary>
    		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute( "CodeQuality", "IDE0051:Nicht verwendete private Member entfernen", Justification = "Ausstehend")]
    		public static readonly global::CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tKundenGruppeAttribute = new global::CYLATRO.Database.Structure.PrimaryKeyConstraint(@"PK_dbo_tKundenGruppeAttribute", new global::System.String[]{"kKundenGruppeAttribute"});
    	}
    	
        #region Properties
    
        #region Local - Field Members
        protected  int  _id;
        protected  int  _kundenGruppeId;
        protected  string  _name;
        protected  string  _value;


    	#endregion
        #region Navigation field Members
    
        #endregion
        #region Additional Properties



        #endregion
        #region Primary Key Properties
    
    		/// <summary>
    		/// <para>
    		/// Primärschlüssel der Tabelle
    		/// </para>
    		/// </summary>
    		[Description(@"Primärschlüssel der Tabelle")]
    		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("kKundenGruppeAttribute", TypeName="int")]
    		[global::System.ComponentModel.DataAnnotations.Key]
    		[DatabaseGenerated(DatabaseGeneratedOption.Computed)]
    	public virtual  int  Id
    	{
    		get { return this.Get<int>(_id, "Id"); }
    		set { 
    			this.Set<int>(ref _id, value, "Id");
    		}
    	}
    
    
        #endregion
    
        #region Foreign-Key Properties
    
    		/// <summary>
    		/// <para>
    		/// Verweis auf den Primärschlüssel der Tabelle dbo.tKundenGruppe
    		/// </para>
    		/// </summary>
    		[Description(@"Verweis auf den Primärschlüssel der Tabelle dbo.tKundenGruppe")]
    		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("kKundenGruppe", TypeName="int")]
    	public virtual  int  KundenGruppeId
    	{
    		get { return this.Get<int>(_kundenGruppeId, "KundenGruppeId"); }
    		set { 
    			this.Set<int>(ref _kundenGruppeId, value, "KundenGruppeId");
    		}
    	}
    
    
        #endregion
        #region Properties
        
            /// <summary>
            /// <para>
            /// Name
            /// </para>
            /// <para>
            /// Name des Attributs
            /// </para>
            /// </summary>
            [Description(@"Name des Attributs")]
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("cName", TypeName="nvarchar")]
    		[MaxLength(255)]
        public virtual  string  Name
        {
            get { return this.Get<string>(_name, "Name"); }
            set { 
                this.Set<string>(ref _name, value, "Name");
            }
        }
    
            /// <summary>
            /// <para>
            /// Wert
            /// </para>
            /// <para>
            /// Wert des Attributs
            /// </para>
            /// </summary>
            [Description(@"Wert des Attributs")]
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("cValue", TypeName="nvarchar")]
    		[MaxLength(255)]
        public virtual  string  Value
        {
            get { return this.Get<string>(_value, "Value"); }
            set { 
                this.Set<string>(ref _value, value, "Value");
            }
        }
        #endregion
        #region Navigation Properties
        #endregion
        #endregion
        #region Local - Methods
    protected override void CopyTo(CYLATRO.Database.Entities.EntityBase item)
    {
    	if(item != null) {
    		KundenGruppeAttributeEntityBase i = item as KundenGruppeAttributeEntityBase;
    		if(i != null) {
    			if(i is KundenGruppeAttributeEntityBase entity)
    			 {
    				CopyTo(entity);
    			 }
    		}
    	}
    }
    
    protected virtual void CopyTo(KundenGruppeAttributeEntityBase entity)
    {
    	entity._id = _id;
    	entity._kundenGruppeId = _kundenGruppeId;
    	entity._name = _name;
    	entity._value = _value;
    }
    
    
        #endregion
    }
}
