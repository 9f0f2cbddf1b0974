namespace CYLATRO.Database.Entities.Ebay;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Database.Entities;
using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;
using CYLATRO.Shared;

public partial class EbayItemCustomPoliciesEntity
    : EbayItemCustomPoliciesEntityBase
{
}
