/*
 * Loads every VAT id row of one own company through the shared list filler, with the company key
 * as the only parameter. It also defines the row type: company key, country code and VAT id.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace cylatroDatabase.classes.cylatroDBClasses;

/// <summary>
/// Rows of dbo.tFirmaUStIdNr: the VAT ids of an own company, one per country.
/// </summary>
public class cylatroFirmaustidnrList : cylatroDBList<cylatroFirmaustidnr>
{
    public static cylatroFirmaustidnrList FindByFirma(int kFirma)
    {
        var list = new cylatroFirmaustidnrList();
        // A company without VAT id rows gives an empty list, not null.
        list.fillListFromDB("SELECT kFirma, cLandISO, cUStId FROM dbo.tFirmaUStIdNr WHERE kFirma = @kFirma",
            default(MissingPropertiesMode), [new cylatroDBParameter("kFirma", kFirma)]);
        return list;
    }
}

public class cylatroFirmaustidnr
{
    [Column("kFirma")]
    public int kFirma { get; set; }

    [Column("cLandISO")]
    public string cLandISO { get; set; }

    [Column("cUStId")]
    public string cUStId { get; set; }
}
