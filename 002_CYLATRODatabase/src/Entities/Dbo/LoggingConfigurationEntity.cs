namespace CYLATRO.Database.Entities.Dbo
{
    using cylatroTools.Attributes;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using CYLATRO.Domain.Base;
	
    /// <summary>
    /// Entity LoggingConfigurationEntity
    /// </summary>
    public class LoggingConfigurationEntity : LoggingConfigurationEntityBase
    {
    }
}
