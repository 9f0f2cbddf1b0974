using System.ComponentModel.DataAnnotations.Schema;

namespace cylatroDatabase.classes.cylatroDBClasses;

/// <summary>
/// Rows of dbo.tPLZ (postal code, city, country name).
/// </summary>
public class cylatroPlzList : cylatroDBList<cylatroPlz>
{
}

public class cylatroPlz
{
    [Column("cPLZ")]
    public string cPLZ { get; set; }

    [Column("cOrt")]
    public string cOrt { get; set; }

    [Column("cLand")]
    public string cLand { get; set; }
}
