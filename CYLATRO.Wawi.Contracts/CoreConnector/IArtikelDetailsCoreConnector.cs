using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.CoreConnector.Contracts.Artikel;

/// <summary>
/// The article details of the article module (the host hands in the implementation).
/// </summary>
public interface IArtikelDetailsCoreConnector
{
    void OpenArtikelDetailsInTabAllgemein(ArtikelKey artikelKey);
}
