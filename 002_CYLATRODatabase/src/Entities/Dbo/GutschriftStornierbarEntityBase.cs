namespace CYLATRO.Database.Entities.Dbo
{
    using CYLATRO.Database.Entities;
    using CYLATRO.Database.Structure;
    using CYLATRO.Domain.Base;
    using CYLATRO.Shared.Threading;
    using System.CodeDom.Compiler;
    using System.Collections.Concurrent;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Diagnostics;
    using System.Linq.Expressions;
    using System.Web;
    using System.Xml.Serialization;
    
    
    [Table("vGutschriftStornierbar", Schema="dbo")]
    [DebuggerNonUserCode]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    public partial class GutschriftStornierbarEntityBase : global::CYLATRO.Database.Entities.EntityBase
    {    
    
        #region Properties
    
        #region Local - Field Members
        protected  int  _gutschriftId;
        protected  string  _gutschriftNr;
        protected  int  _error;


    	#endregion
        #region Navigation field Members
    
        #endregion
        #region Additional Properties

    	#endregion
        #region Properties
        
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("kGutschrift", TypeName="int")]
        public virtual  int  GutschriftId
        {
            get { return this.Get<int>(_gutschriftId, "GutschriftId"); }
            set { 
                this.Set<int>(ref _gutschriftId, value, "GutschriftId");
            }
        }
    
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("cGutschriftNr", TypeName="nvarchar")]
    		[MaxLength(50)]
        public virtual  string  GutschriftNr
        {
            get { return this.Get<string>(_gutschriftNr, "GutschriftNr"); }
            set { 
                this.Set<string>(ref _gutschriftNr, value, "GutschriftNr");
            }
        }
    
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("nError", TypeName="int")]
        public virtual  int  Error
        {
            get { return this.Get<int>(_error, "Error"); }
            set { 
                this.Set<int>(ref _error, value, "Error");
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
    		GutschriftStornierbarEntityBase i = item as GutschriftStornierbarEntityBase;
    		if(i != null) {
    			if(i is GutschriftStornierbarEntityBase entity)
    			 {
    				CopyTo(entity);
    			 }
    		}
    	}
    }
    
    protected virtual void CopyTo(GutschriftStornierbarEntityBase entity)
    {
    	entity._gutschriftId = _gutschriftId;
    	entity._gutschriftNr = _gutschriftNr;
    	entity._error = _error;
    }
    
    
        #endregion
    }
}
