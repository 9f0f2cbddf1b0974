/*
 * Concrete entity for the vStandardKategorie view, adding nothing to its generated base class.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Database;
using CYLATRO.Domain.Base;
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Database.Entities.Dbo
{
    public class StandardKategorieEntity : StandardKategorieEntityBase
    {
    }
}
