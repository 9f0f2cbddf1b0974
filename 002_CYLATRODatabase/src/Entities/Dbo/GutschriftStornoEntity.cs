namespace CYLATRO.Database.Entities.Dbo
{
    using cylatroTools.Attributes;
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public partial class GutschriftStornoEntity : GutschriftStornoEntityBase
    {
    }
}
