using System;

namespace CYLATRO.Wawi.Amazon.Contracts.Client
{
    /// <summary>
    /// Where the repricer client reaches the repricer backend; the start sets it from the setting
    /// Services:Repricer.
    /// </summary>
    public static class RepricerClientSettings
    {
        public static Uri BaseAddress { get; set; }
    }
}
