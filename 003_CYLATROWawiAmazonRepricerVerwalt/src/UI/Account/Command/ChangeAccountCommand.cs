/*
 * Forwards the chosen AccountKey to AccountController.ChangeAccount on a thread-pool task. Execute
 * returns without awaiting that task, so the caller continues before the account change finishes.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Account;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.UI.Account;
using System.Threading.Tasks;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.UI.Account.Command
{
    public class ChangeAccountCommand : CommandBase<AccountKey>
    {
        private readonly AccountController _accountController;

        public ChangeAccountCommand(AccountController controller)
        {
            _accountController = controller;
        }

        public override void Execute(AccountKey parameter)
        {
            // The task is started and not kept.
            Task.Run(() => _accountController.ChangeAccount(parameter));
        }
    }
}
