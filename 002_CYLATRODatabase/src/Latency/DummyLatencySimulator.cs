/*
 * No-op latency simulator kept as a lazily created singleton. SimulateLatency returns at once, and
 * this is what the locator hands out until another simulator is registered.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using CYLATRO.Database.Latency;

namespace CYLATRO.Database.Latency
{
    [ExcludeFromCodeCoverage]
    internal sealed class DummyLatencySimulator : ILatencySimulator
    {
        private DummyLatencySimulator()
        {

        }

        public static DummyLatencySimulator Instance => instance.Value;

        public void SimulateLatency()
        {

        }


        private static readonly Lazy<DummyLatencySimulator> instance
            = new Lazy<DummyLatencySimulator>(() => new DummyLatencySimulator());
    }
}
