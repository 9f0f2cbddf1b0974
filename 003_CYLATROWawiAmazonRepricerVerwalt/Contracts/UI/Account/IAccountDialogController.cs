using CYLATRO.Wawi.Contracts.Windows.Dialog;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.UI.Account
{
    /// <summary>
    /// The dialog that switches the repricer per marketplace of a seller account.
    /// </summary>
    public interface IAccountDialogController : IDialogController
    {
    }
}
