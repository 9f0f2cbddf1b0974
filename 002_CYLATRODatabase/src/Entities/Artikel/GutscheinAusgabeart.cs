
/*
 * DruckenUndMailen is its own value 2, not a combination of Drucken and Mailen.
 */
namespace CYLATRO.Database.Entities.Artikel
{
    public enum GutscheinAusgabeart
    {
        Drucken,
        Mailen,
        DruckenUndMailen
    }
}
