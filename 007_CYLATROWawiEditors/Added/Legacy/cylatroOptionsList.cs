using System.ComponentModel.DataAnnotations.Schema;

namespace cylatroDatabase.classes.cylatroDBClasses;

/// <summary>
/// Rows of dbo.tOptions, the program options stored as key and text value.
/// </summary>
public class cylatroOptionsList : cylatroDBList<cylatroOption>
{
    public static class Keys
    {
        /// <summary>A confirmed VAT id counts as outdated once the address differs from the confirmed one.</summary>
        public const string AddressVerification_CheckForDataChanges = "AddressVerification_CheckForDataChanges";

        /// <summary>A confirmation whose address does not match counts as invalid.</summary>
        public const string BRAUCHTE_USTID_VALIDIERTE_ADRESSE = "BRAUCHTE_USTID_VALIDIERTE_ADRESSE";
    }

    /// <summary>
    /// An option stored as a number: true for a non-zero value, false for zero, no value or no row.
    /// </summary>
    public static bool GetFromDbBoolNumeric(string key)
    {
        var list = new cylatroOptionsList();
        list.fillListFromDB("SELECT cKey, cValue FROM dbo.tOptions WHERE cKey = @cKey",
            default(MissingPropertiesMode), [new cylatroDBParameter("cKey", key)]);

        var value = list.FirstOrDefault()?.cValue;
        return int.TryParse(value?.Trim(), out var number) && number != 0;
    }
}

public class cylatroOption
{
    [Column("cKey")]
    public string cKey { get; set; }

    [Column("cValue")]
    public string cValue { get; set; }
}
