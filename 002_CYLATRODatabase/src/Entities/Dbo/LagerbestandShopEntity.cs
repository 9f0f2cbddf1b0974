namespace CYLATRO.Database.Entities.Dbo
{
    using cylatroTools.Attributes;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using CYLATRO.Domain.Base;
	
    /// <summary>
    /// Entity LagerbestandShopEntity
    /// </summary>
    public class LagerbestandShopEntity : LagerbestandShopEntityBase
    {
    }
}
