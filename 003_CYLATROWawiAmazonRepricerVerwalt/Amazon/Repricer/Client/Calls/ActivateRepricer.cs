using System.Collections.Generic;
using cylatroDatabase.classes;
using CYLATRO.Wawi.Amazon.Contracts.Domain;

namespace CYLATRO.Wawi.Amazon.Repricer.Client.Calls
{
    /// <summary>
    /// Tells the repricer backend which storefronts of the account it reprices from now on.
    /// </summary>
    public class ActivateRepricer
    {
        private readonly cylatroDBClasses.cylatroPf_user _user;

        public ActivateRepricer(cylatroDBClasses.cylatroPf_user user)
        {
            _user = user;
        }

        /// <summary>
        /// The storefronts given are active, every other one of the account is deactivated.
        /// </summary>
        public void Activate(List<Platform> platforms)
        {
            RepricerHttpClient.Post($"accounts/{_user.kUser}/marketplaces", new { Platforms = platforms });
        }
    }
}
