using CYLATRO.Database.Structure;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;

namespace CYLATRO.Database.Entities.Dbo
{
    /// <summary>
    /// Verknüpfung zwischen Amazon Umlagerungen und Versand
    /// Entity mapping class for the [dbo].[pf_amazon_umlagerung_versendet_pos_versand] table.
    /// </summary>
    [Description(@"Verknüpfung zwischen Amazon Umlagerungen und Versand")]
    [Table("pf_amazon_umlagerung_versendet_pos_versand", Schema = "dbo")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class PfAmazonUmlagerungVersendetPosVersandEntityBase : EntityBase
    {
        protected int _amazonUmlagerungVersendetPosVersandId;
        
        /// <summary>
        /// Pk der Tabelle
        /// Clr type mapping of the SQL [int] data type. Also primary key, unique.
        /// </summary>
        [Description(@"Pk der Tabelle")]
        [Column("kAmazonUmlagerungVersendetPosVersand", TypeName = "int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int AmazonUmlagerungVersendetPosVersandId 
        {
            get => Get(_amazonUmlagerungVersendetPosVersandId);
            set => Set(ref _amazonUmlagerungVersendetPosVersandId, value);
        }
        
        protected int _amazonUmlagerungVersendetPosId;
        
        /// <summary>
        /// Key der AmazonUmlagerungVersendetPos
        /// Clr type mapping of the SQL [int] data type.
        /// </summary>
        [Description(@"Key der AmazonUmlagerungVersendetPos")]
        [Column("kAmazonUmlagerungVersendetPos", TypeName = "int")]
        public virtual int AmazonUmlagerungVersendetPosId 
        {
            get => Get(_amazonUmlagerungVersendetPosId);
            set => Set(ref _amazonUmlagerungVersendetPosId, value);
        }
        
        protected int _versandId;
        
        /// <summary>
        /// Key des Versand
        /// Clr type mapping of the SQL [int] data type.
        /// </summary>
        [Description(@"Key des Versand")]
        [Column("kVersand", TypeName = "int")]
        public virtual int VersandId 
        {
            get => Get(_versandId);
            set => Set(ref _versandId, value);
        }
        

        
        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                if (item is PfAmazonUmlagerungVersendetPosVersandEntityBase entity) 
                    if (entity != null)
                        CopyTo(entity);
            }
        }
        
        protected virtual void CopyTo(PfAmazonUmlagerungVersendetPosVersandEntityBase entity)
        {
            entity._amazonUmlagerungVersendetPosVersandId = _amazonUmlagerungVersendetPosVersandId;
            entity._amazonUmlagerungVersendetPosId = _amazonUmlagerungVersendetPosId;
            entity._versandId = _versandId;
        }

		public static class Constraints
		{
			public static readonly PrimaryKeyConstraint PK_dbo_pf_amazon_umlagerung_versendet_pos_versand = new PrimaryKeyConstraint (
				"PK_dbo_pf_amazon_umlagerung_versendet_pos_versand",
				"kAmazonUmlagerungVersendetPosVersand"
			);

		}
	}
}
