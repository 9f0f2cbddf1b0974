namespace CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;

/// <summary>
/// An address together with its kind; a new address may have no kind yet.
/// </summary>
public interface ITypisierteAdresse : IAdressfelder
{
    AdressTyp? AdressTyp { get; }
}
