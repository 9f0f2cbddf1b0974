namespace CYLATRO.Database.Entities.Dbo
{
    using CYLATRO.Database.Entities;
    using CYLATRO.Database.Structure;
    using CYLATRO.Domain.Base;
    using CYLATRO.Shared.Threading;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Concurrent;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Diagnostics;
    using System.Linq.Expressions;
    using System.Web;
    using System.Xml.Serialization;
    
    
    [Table("tGutschriftStorno", Schema="dbo")]
    [DebuggerNonUserCode]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    public partial class GutschriftStornoEntityBase : global::CYLATRO.Database.Entities.EntityBase
    {    
    
    	public static class Constraints
    	{
    		/// <summary>
    		/// dbo.tGutschriftStorno
    		/// PK_dbo_tGutschriftStorno
    		/// PRIMARY KEY CLUSTERED 
    		/// kGutschrift
    		/// </summary>
    		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute( "CodeQuality", "IDE0051:Nicht verwendete private Member entfernen", Justification = "Ausstehend")]
    		public static readonly global::CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tGutschriftStorno = new global::CYLATRO.Database.Structure.PrimaryKeyConstraint(@"PK_dbo_tGutschriftStorno", new global::System.String[]{"kGutschrift"});
    	}
    	
        #region Properties
    
        #region Local - Field Members
        protected  int  _gutschriftId;
        protected  int  _benutzerId;
        protected  int  _gutschriftStornogrundId;
        protected  DateTime  _storniert;
        protected  string  _kommentar;
        protected  int  _stornoGutschriftId;


    	#endregion
        #region Navigation field Members
    
        #endregion
        #region Additional Properties



        #endregion
        #region Primary Key Properties
    
    		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("kGutschrift", TypeName="int")]
    		[global::System.ComponentModel.DataAnnotations.Key]
    		[DatabaseGenerated(DatabaseGeneratedOption.None)]
    	public virtual  int  GutschriftId
    	{
    		get { return this.Get<int>(_gutschriftId, "GutschriftId"); }
    		set { 
    			this.Set<int>(ref _gutschriftId, value, "GutschriftId");
    		}
    	}
    
    
        #endregion
        #region Properties
        
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("kBenutzer", TypeName="int")]
        public virtual  int  BenutzerId
        {
            get { return this.Get<int>(_benutzerId, "BenutzerId"); }
            set { 
                this.Set<int>(ref _benutzerId, value, "BenutzerId");
            }
        }
    
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("kGutschriftStornogrund", TypeName="int")]
        public virtual  int  GutschriftStornogrundId
        {
            get { return this.Get<int>(_gutschriftStornogrundId, "GutschriftStornogrundId"); }
            set { 
                this.Set<int>(ref _gutschriftStornogrundId, value, "GutschriftStornogrundId");
            }
        }
    
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("dStorniert", TypeName="datetime")]
        public virtual  DateTime  Storniert
        {
            get { return this.Get<DateTime>(_storniert, "Storniert"); }
            set { 
                this.Set<DateTime>(ref _storniert, value, "Storniert");
            }
        }
    
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("cKommentar", TypeName="nvarchar")]
    		[MaxLength(100)]
        public virtual  string  Kommentar
        {
            get { return this.Get<string>(_kommentar, "Kommentar"); }
            set { 
                this.Set<string>(ref _kommentar, value, "Kommentar");
            }
        }
    
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("kStornoGutschrift", TypeName="int")]
        public virtual  int  StornoGutschriftId
        {
            get { return this.Get<int>(_stornoGutschriftId, "StornoGutschriftId"); }
            set { 
                this.Set<int>(ref _stornoGutschriftId, value, "StornoGutschriftId");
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
    		GutschriftStornoEntityBase i = item as GutschriftStornoEntityBase;
    		if(i != null) {
    			if(i is GutschriftStornoEntityBase entity)
    			 {
    				CopyTo(entity);
    			 }
    		}
    	}
    }
    
    protected virtual void CopyTo(GutschriftStornoEntityBase entity)
    {
    	entity._gutschriftId = _gutschriftId;
    	entity._benutzerId = _benutzerId;
    	entity._gutschriftStornogrundId = _gutschriftStornogrundId;
    	entity._storniert = _storniert;
    	entity._kommentar = _kommentar;
    	entity._stornoGutschriftId = _stornoGutschriftId;
    }
    
    
        #endregion
    }
}
