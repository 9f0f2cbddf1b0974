/*
 * Single-method contract: SimulateLatency takes no arguments and returns nothing.
 */
namespace CYLATRO.Database.Latency
{
    public interface ILatencySimulator
    {
        void SimulateLatency();
    }
}
