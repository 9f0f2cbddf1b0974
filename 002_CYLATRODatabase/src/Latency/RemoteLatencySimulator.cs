/*
 * Simulates network delay by logging and then sleeping the calling thread for a random 0 to 12 *
 * level - 1 milliseconds. For example, level 5 sleeps between 0 and 59 ms, and level 0 always
 * sleeps 0 ms.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using CYLATRO.Database.Latency;

namespace CYLATRO.Database.Latency
{
    [ExcludeFromCodeCoverage]
    public sealed class RemoteLatencySimulator : ILatencySimulator
    {
        private readonly int _level;
        private readonly Random _random = new Random();

        public RemoteLatencySimulator(int level)
        {
            _level = level;
        }

        private int Level => _level;

        public void SimulateLatency()
        {
            var latency = _random.Next(12 * Level);
            Sql.Logger.DebugFormat("Latenzsimulation: {0}ms", latency);
            Thread.Sleep(latency);
        }
    }
}
