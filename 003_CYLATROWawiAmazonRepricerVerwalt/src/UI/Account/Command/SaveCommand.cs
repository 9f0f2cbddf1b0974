/*
 * Triggers AccountController.Save on a thread-pool task and ignores the command parameter. Execute
 * returns immediately, so callers do not wait for the save to finish.
 */
namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.UI.Account.Command
{
    using System.Threading.Tasks;
    using CYLATRO.Mvvm.Command;

    /// <summary>
    /// Command for saving
    /// </summary>
    public class SaveCommand : CommandBase
    {
        private readonly AccountController _accountController;

        /// <inheritdoc/>
        public SaveCommand(AccountController accountController)
        {
            _accountController = accountController;
        }

        /// <inheritdoc/>
        public override void Execute(object parameter)
        {
            // The returned task is not stored or awaited.
            Task.Run(() => _accountController.Save());
        }
    }
}
