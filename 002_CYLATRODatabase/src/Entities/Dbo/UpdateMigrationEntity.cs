namespace CYLATRO.Database.Entities.Dbo
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using CYLATRO.Domain.Base;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.ComponentModel.DataAnnotations;

    ///<Summary>
    ///Represents a data object for <see cref="CYLATRO.Database.Repositories.Dbo.UpdateMigrationRepository"/>.
    ///</Summary>
    public class UpdateMigrationEntity : UpdateMigrationEntityBase
    {
        #region Constructors

        ///<Summary>
        ///Initializes a new instance of the <see cref="UpdateMigrationEntity"/> class.
        ///</Summary>
        public UpdateMigrationEntity()
        {
        }
        #endregion
    }
}
