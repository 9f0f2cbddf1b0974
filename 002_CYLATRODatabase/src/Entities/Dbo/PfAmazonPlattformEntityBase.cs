using CYLATRO.Database.Structure;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;

namespace CYLATRO.Database.Entities.Dbo
{
    /// <summary>
    /// Entity mapping class for the [dbo].[pf_amazon_plattform] table.
    /// </summary>
    [Table("pf_amazon_plattform", Schema = "dbo")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class PfAmazonPlattformEntityBase : EntityBase
    {
        protected int _plattformId;
        
        /// <summary>
        /// Clr type mapping of the SQL [int] data type. Also primary key, unique.
        /// </summary>
        [Column("kPlattform", TypeName = "int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int PlattformId 
        {
            get => Get(_plattformId);
            set => Set(ref _plattformId, value);
        }
        
        protected string _marketPlaceId;
        
        /// <summary>
        /// Clr type mapping of the SQL [varchar(50)] data type.
        /// </summary>
        [Column("cMarketPlaceId", TypeName = "varchar")]
		[MaxLength(50)]
        public virtual string MarketPlaceId 
        {
            get => Get(_marketPlaceId);
            set => Set(ref _marketPlaceId, value);
        }
        
        protected int _region;
        
        /// <summary>
        /// Clr type mapping of the SQL [int] data type.
        /// </summary>
        [Column("nRegion", TypeName = "int")]
        public virtual int Region 
        {
            get => Get(_region);
            set => Set(ref _region, value);
        }
        

        
        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                if (item is PfAmazonPlattformEntityBase entity) 
                    if (entity != null)
                        CopyTo(entity);
            }
        }
        
        protected virtual void CopyTo(PfAmazonPlattformEntityBase entity)
        {
            entity._plattformId = _plattformId;
            entity._marketPlaceId = _marketPlaceId;
            entity._region = _region;
        }

		public static class Constraints
		{
			public static readonly PrimaryKeyConstraint PK_dbo_pf_amazon_plattform = new PrimaryKeyConstraint (
				"PK_dbo_pf_amazon_plattform",
				"kPlattform"
			);

		}
	}
}
