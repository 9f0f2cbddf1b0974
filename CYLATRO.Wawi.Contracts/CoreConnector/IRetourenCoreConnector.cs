using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.CoreConnector.Contracts.Retouren;

/// <summary>
/// Opens returns in the returns module (the host hands in the implementation).
/// </summary>
public interface IRetourenCoreConnector
{
    void EditRetoure(RetoureKey retoureKey);
}
