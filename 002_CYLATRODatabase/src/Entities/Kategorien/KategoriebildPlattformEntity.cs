using CYLATRO.Database.Structure;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace CYLATRO.Database.Entities.Kategorien
{
    /// <summary>
    /// Represents the configurable data entity of <c>dbo.tKategorieBildPlattform</c>
    /// </summary>
    public partial class KategoriebildPlattformEntity : KategoriebildPlattformEntityBase
    {
    }
}
