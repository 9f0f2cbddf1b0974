using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Editors.Core.Contracts.EigeneFelder;
using CYLATRO.Wawi.Stammdaten.Core.Contracts.EigeneFelder;

namespace CYLATRO.Wawi.Editors.Contracts;

/// <summary>
/// Shows the custom fields of one record grouped for editing and hands the edited values back.
/// </summary>
public interface IEigeneFelderContainerController<TFeld> : IDisposable
    where TFeld : IEigenesFeld
{
    bool Validate();

    Task AssignEigeneFelderAsync(IReadOnlyList<TFeld> eigeneFelder, FeldBezugsTyp bezugsTyp, ShopKey? shopKey = null);

    void AssignEigeneFelder(IReadOnlyList<TFeld> eigeneFelder, FeldBezugsTyp bezugsTyp, ShopKey? shopKey = null);

    void SetReadOnlyMode(bool isReadOnly);

    IReadOnlyList<TFeld> GetEigeneFelder();
}
