/*
 * Process-wide holder for the active latency simulator. It starts with the no-op simulator,
 * Register overwrites the field without any locking, and Get returns whatever was registered last.
 * Passing null to Register makes Get return null.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace CYLATRO.Database.Latency
{
    [ExcludeFromCodeCoverage]
    public sealed class LatencySimluatorLocator
    {
        private ILatencySimulator _latencySimulator = DummyLatencySimulator.Instance;

        private LatencySimluatorLocator()
        {
            
        }

        public static LatencySimluatorLocator Instance => instance.Value;

        public void Register(ILatencySimulator latencySimulator)
        {
            _latencySimulator = latencySimulator;
        }

        public ILatencySimulator Get()
        {
            return _latencySimulator;
        }


        private static readonly Lazy<LatencySimluatorLocator> instance
            = new Lazy<LatencySimluatorLocator>(() => new LatencySimluatorLocator());
    }
}
