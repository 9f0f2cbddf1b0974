/*
 * Translates a marketplace identifier string into its matching Platform value, and returns null
 * when the identifier is not one of the thirteen listed.
 */
using System;

using CYLATRO.Wawi.Amazon.Contracts.Domain;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Converter
{
    public static class MarketplaceIdToPlatformIdConverter
    {
        /// <summary>
        /// Has no state of its own, so each call depends only on the argument.
        /// </summary>
        public static Platform? Convert(string marketplaceId)
        {
            // Matching is exact and case-sensitive, so an identifier with different casing or
            // surrounding whitespace falls through to the default branch.
            switch (marketplaceId)
            {
                case "A1PA6795UKMFR9":
                    return Platform.De;
                case "ATVPDKIKX0DER":
                    return Platform.Com;
                case "A1F83G8C2ARO7P":
                    return Platform.ComGb;
                case "A13V1IB3VIYZZH":
                    return Platform.ComFr;
                case "A2EUQ1WTGCTBG2":
                    return Platform.ComCa;
                case "APJ6JRA9NG5V4":
                    return Platform.ComIt;
                case "A1RKKUPIHCS9HS":
                    return Platform.ComEs;
                case "A1AM78C64UM0Y8":
                    return Platform.ComMx;
                case "A39IBJ37TRP1C6":
                    return Platform.ComAu;
                case "A1805IZSGTT6HS":
                    return Platform.ComNl;
                case "A33AVAJ2PDY3EV":
                    return Platform.ComTr;
                case "A2NODRKZP88ZB9":
                    return Platform.ComSe;
                case "A1C3SOZRARQ6R3":
                    return Platform.ComPl;
                // A null argument also ends up here rather than throwing, so callers must check
                // the nullable result before using it.
                default:
                    return null;
            }
        }
    }
}
