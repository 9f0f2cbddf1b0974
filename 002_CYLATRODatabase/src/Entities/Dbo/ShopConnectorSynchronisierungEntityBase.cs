using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.CodeDom.Compiler;
using System.Diagnostics;

using CYLATRO.Domain.Base;
using CYLATRO.Database.Structure;

namespace CYLATRO.Database.Entities.Dbo
{
    #region EntityBase

    /// <summary>
    ///  Diese Klasse beinhaltet alle grundlegenden Eigenschaften der Datenbanktabelle <b>tShopConnectorSynchronisierung</b> als auch alle von <see cref="EntityBase" /> vererbten Eigenschaften.
    /// </summary>

    [Table("tShopConnectorSynchronisierung", Schema = "dbo")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0"), DebuggerNonUserCode]
    public class ShopConnectorSynchronisierungEntityBase : EntityBase
    {

        protected Int32 _shopId;

        /// <summary>
        /// Gets or sets the Datenbankspalte <b>kShop</b>.<br />
        /// Datenbanktabelle: <b>tShopConnectorSynchronisierung</b>.
        /// </summary>

        [Column("kShop", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual Int32 ShopId 
        {
            get { return Get(_shopId, "ShopId"); }
            set { Set(ref _shopId, value, "ShopId"); }
        }

        protected Int32 _entity;

        /// <summary>
        /// Gets or sets the Datenbankspalte <b>nEntity</b>.<br />
        /// Datenbanktabelle: <b>tShopConnectorSynchronisierung</b>.
        /// </summary>

        [Column("nEntity", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual Int32 Entity 
        {
            get { return Get(_entity, "Entity"); }
            set { Set(ref _entity, value, "Entity"); }
        }

        protected Byte? _push;

        /// <summary>
        /// Gets or sets the Datenbankspalte <b>nPush</b>.<br />
        /// Datenbanktabelle: <b>tShopConnectorSynchronisierung</b>.
        /// </summary>

        [Column("nPush", TypeName = "tinyint")]
        public virtual Byte? Push 
        {
            get { return Get(_push, "Push"); }
            set { Set(ref _push, value, "Push"); }
        }

        protected Byte? _pull;

        /// <summary>
        /// Gets or sets the Datenbankspalte <b>nPull</b>.<br />
        /// Datenbanktabelle: <b>tShopConnectorSynchronisierung</b>.
        /// </summary>

        [Column("nPull", TypeName = "tinyint")]
        public virtual Byte? Pull 
        {
            get { return Get(_pull, "Pull"); }
            set { Set(ref _pull, value, "Pull"); }
        }

        protected Byte _delete;

        /// <summary>
        /// Gets or sets the Datenbankspalte <b>nDelete</b>.<br />
        /// Datenbanktabelle: <b>tShopConnectorSynchronisierung</b>.
        /// </summary>

        [Column("nDelete", TypeName = "tinyint")]
        public virtual Byte Delete 
        {
            get { return Get(_delete, "Delete"); }
            set { Set(ref _delete, value, "Delete"); }
        }


        #region Clone

        protected override void CopyTo(EntityBase item)
        {
            if (item != null && item is ShopConnectorSynchronisierungEntityBase self)
            {
                CopyTo(self);
            }
        }

        protected virtual void CopyTo(ShopConnectorSynchronisierungEntityBase entity)
        {
            entity._shopId = _shopId;
            entity._entity = _entity;
            entity._push = _push;
            entity._pull = _pull;
            entity._delete = _delete;
        }


        #endregion

        #region Constraints

        public static class Constraints
        {
            public readonly static PrimaryKeyConstraint PK_dbo_tShopConnectorSynchronisierung = new PrimaryKeyConstraint("PK_dbo_tShopConnectorSynchronisierung", "kShop","nEntity");
        }


        #endregion

    }
    #endregion
}
