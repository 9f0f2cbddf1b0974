/*
 * Gives the resolver tester one class it can build and one it cannot: ProbeBroken takes an
 * IProbeMissing, which ProbeModule never registers.
 */
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Infrastructure.Modularity;

namespace CYLATRO.Infrastructure.Tests.Probe;

public class ProbeOk { }
public interface IProbeMissing { }
public class ProbeBroken(IProbeMissing missing) { }

public class ProbeModule : CoreModuleBase
{
    public override void Configure(ITypeRegistrar typeRegistrar)
    {
        typeRegistrar.RegisterType<ProbeOk>();
        typeRegistrar.RegisterType<ProbeBroken>();
    }
}
