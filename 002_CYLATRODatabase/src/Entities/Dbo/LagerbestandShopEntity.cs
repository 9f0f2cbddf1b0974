namespace CYLATRO.Database.Entities.Dbo
{
    using cylatroTools.Attributes;
    using cylatroTools.Collections;
    using cylatroTools.Validation;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using CYLATRO.Domain.Base;
    using CYLATRO.Shared.Converter;
    using CYLATRO.Shared.Attributes;
    using CYLATRO.Database.Demand;
	
    /// <summary>
    /// Entity LagerbestandShopEntity
    /// </summary>
    public class LagerbestandShopEntity : LagerbestandShopEntityBase
    {
    }
}
