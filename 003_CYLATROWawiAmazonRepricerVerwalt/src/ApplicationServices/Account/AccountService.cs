/*
 * Thin application-service layer over AccountRepository: loading active accounts and marking an
 * account's repricer as activated are both passed straight to the repository with no extra logic.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Account;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Domain.Account;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Repository.Account;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.ApplicationServices.Account
{
    public class AccountService
    {
        private readonly AccountRepository _accountRepository;

        public AccountService(AccountRepository accountRepository)
        {
            _accountRepository = accountRepository;
        }

        public async Task<IList<AccountAggregate>> LoadActive()
        {
            return await _accountRepository.LoadActive();
        }

        /// <summary>
        /// Synchronous, unlike LoadActive, so callers get no task to await.
        /// </summary>
        public void ActivateRepricer(AccountKey key)
        {
            _accountRepository.ActivateRepricer(key);
        }
    }
}
