using System;
using System.Globalization;
using System.Threading.Tasks;
using cylatroDatabase.classes;
using CYLATRO.Wawi.Amazon.Repricer.Client.Model;

namespace CYLATRO.Wawi.Amazon.Repricer.Client.Calls
{
    /// <summary>
    /// Asks the repricer backend for the account's marketplaces and the cost estimate.
    /// </summary>
    public class GetCost
    {
        private readonly cylatroDBClasses.cylatroPf_user _user;

        public GetCost(cylatroDBClasses.cylatroPf_user user)
        {
            _user = user;
        }

        /// <summary>
        /// The state and the estimate as of <paramref name="date"/>.
        /// </summary>
        public Task<Response<RepricerCost>> GetRepricerCostAsync(DateTime date)
        {
            var at = Uri.EscapeDataString(date.ToString("o", CultureInfo.InvariantCulture));
            return RepricerHttpClient.GetAsync<Response<RepricerCost>>($"accounts/{_user.kUser}/cost?date={at}");
        }
    }
}
