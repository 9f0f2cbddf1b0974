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
    
    
    [Table("tGutschriftStornogrund", Schema="dbo")]
    [DebuggerNonUserCode]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    public partial class GutschriftStornogrundEntityBase : global::CYLATRO.Database.Entities.EntityBase
    {    
    
    	public static class Constraints
    	{
    		/// <summary>
    		/// dbo.tGutschriftStornogrund
    		/// PK_dbo_tGutschriftStornogrund
    		/// PRIMARY KEY CLUSTERED 
    		/// kGutschriftStornogrund
    		/// </summary>
    		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute( "CodeQuality", "IDE0051:Nicht verwendete private Member entfernen", Justification = "Ausstehend")]
    		public static readonly global::CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tGutschriftStornogrund = new global::CYLATRO.Database.Structure.PrimaryKeyConstraint(@"PK_dbo_tGutschriftStornogrund", new global::System.String[]{"kGutschriftStornogrund"});
    	}
    	
        #region Properties
    
        #region Local - Field Members
        protected  int  _id;
        protected  string  _stornogrund;
        protected  bool  _istKommentarErforderlich;


    	#endregion
        #region Navigation field Members
    
        #endregion
        #region Additional Properties



        #endregion
        #region Primary Key Properties
    
    		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("kGutschriftStornogrund", TypeName="int")]
    		[global::System.ComponentModel.DataAnnotations.Key]
    		[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    	public virtual  int  Id
    	{
    		get { return this.Get<int>(_id, "Id"); }
    		set { 
    			this.Set<int>(ref _id, value, "Id");
    		}
    	}
    
    
        #endregion
        #region Properties
        
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("cStornogrund", TypeName="nvarchar")]
    		[MaxLength(50)]
        public virtual  string  Stornogrund
        {
            get { return this.Get<string>(_stornogrund, "Stornogrund"); }
            set { 
                this.Set<string>(ref _stornogrund, value, "Stornogrund");
            }
        }
    
            /// <summary>
            /// <para>
            /// IstKommentarErforderlich
            /// </para>
            /// <para>
            /// Gibt an, ob bei Auswahl des Stornogrunds ein zusätzlicher Kommentar verpflichtend ist. (0 = Kommentar optional, 1 = Kommentar verpflichtend)
            /// </para>
            /// </summary>
            [Description(@"Gibt an, ob bei Auswahl des Stornogrunds ein zusätzlicher Kommentar verpflichtend ist. (0 = Kommentar optional, 1 = Kommentar verpflichtend)")]
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("nIstKommentarErforderlich", TypeName="bit")]
        public virtual  bool  IstKommentarErforderlich
        {
            get { return this.Get<bool>(_istKommentarErforderlich, "IstKommentarErforderlich"); }
            set { 
                this.Set<bool>(ref _istKommentarErforderlich, value, "IstKommentarErforderlich");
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
    		GutschriftStornogrundEntityBase i = item as GutschriftStornogrundEntityBase;
    		if(i != null) {
    			if(i is GutschriftStornogrundEntityBase entity)
    			 {
    				CopyTo(entity);
    			 }
    		}
    	}
    }
    
    protected virtual void CopyTo(GutschriftStornogrundEntityBase entity)
    {
    	entity._id = _id;
    	entity._stornogrund = _stornogrund;
    	entity._istKommentarErforderlich = _istKommentarErforderlich;
    }
    
    
        #endregion
    }
}
