using System.ComponentModel;

namespace CYLATRO.Wawi.Amazon.Contracts.Domain
{
    /// <summary>
    /// An Amazon storefront as stored in the nPlattform columns (dbo.pf_user, Repricer.tMarktplatz,
    /// dbo.pf_amazon_angebot). The description is the storefront's display name.
    /// </summary>
    public enum Platform
    {
        [Description("Amazon.de")] De = 51,
        [Description("Amazon.co.uk")] ComGb = 52,
        [Description("Amazon.com")] Com = 53,
        [Description("Amazon.fr")] ComFr = 54,
        [Description("Amazon.co.jp")] ComJp = 55,
        [Description("Amazon.it")] ComIt = 56,
        [Description("Amazon.es")] ComEs = 57,
        [Description("Amazon.ca")] ComCa = 58,
        [Description("Amazon.com.mx")] ComMx = 59,
        [Description("Amazon.com.au")] ComAu = 60,
        [Description("Amazon.nl")] ComNl = 61,
        [Description("Amazon.com.tr")] ComTr = 62,
        [Description("Amazon.se")] ComSe = 63,
        [Description("Amazon.pl")] ComPl = 64,
    }
}
