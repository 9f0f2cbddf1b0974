/*
 * Loads the dbo.tFirma rows of one company key through the shared list filler. It also defines the
 * row type, whose properties take the columns of the same names.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace cylatroDatabase.classes.cylatroDBClasses;

/// <summary>
/// Rows of dbo.tFirma, the own companies.
/// </summary>
public class cylatroFirmaList : cylatroDBList<cylatroFirma>
{
    public static cylatroFirmaList FindByFirma(int kFirma)
    {
        var list = new cylatroFirmaList();
        // An unknown key leaves the list empty rather than null.
        list.fillListFromDB("SELECT kFirma, cLandISO FROM dbo.tFirma WHERE kFirma = @kFirma",
            default(MissingPropertiesMode), [new cylatroDBParameter("kFirma", kFirma)]);
        return list;
    }
}

public class cylatroFirma
{
    [Column("kFirma")]
    public int kFirma { get; set; }

    [Column("cLandISO")]
    public string cLandISO { get; set; }
}
