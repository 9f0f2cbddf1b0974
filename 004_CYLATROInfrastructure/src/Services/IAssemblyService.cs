/*
 * Contract for reflection helpers: getting assemblies by type, entry point or path, listing their
 * types, creating an instance of T from one, and choosing how paths load.
 */
namespace CYLATRO.Infrastructure.Services
{
    using System;
    using JetBrains.Annotations;
    using SystemInterface.Reflection;

    public interface IAssemblyService : IInfrastructureService
    {
        IAssembly GetAssembly([NotNull]Type type);

        IAssembly GetEntryAssembly();

        Type[] GetTypes(IAssembly assembly);

        T CreateInstanceOf<T>(IAssembly assembly) where T : class;

        AssemblyLoadMethod AssemblyLoadMethod { get; set; }

        IAssembly LoadAssembly(string path);
    }
}
