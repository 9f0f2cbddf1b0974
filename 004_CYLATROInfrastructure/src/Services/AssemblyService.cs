/*
 * Wraps System.Reflection assembly access behind IAssembly objects and builds instances of types
 * found in an assembly. An assembly can come from a type, from the entry point, or from a file
 * path. For paths, the AssemblyLoadMethod property picks Assembly.LoadFrom or Assembly.LoadFile,
 * and it is LoadFrom unless a caller changes it. CreateInstanceOf scans GetTypes for a type usable
 * as T and asks the injected service pool to construct it.
 */
namespace CYLATRO.Infrastructure.Services
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using Ioc;
    using JetBrains.Annotations;
    using CYLATRO.Shared.Extensions;
    using SystemInterface.Reflection;
    using SystemWrapper.Reflection;

    /// <inheritdoc />
    internal sealed class AssemblyService : IAssemblyService
    {
        /// <summary>
        /// Used only by CreateInstanceOf to construct the type it selects.
        /// </summary>
        private readonly IServicePool _servicePool;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AssemblyService(IServicePool servicePool)
        {
            this._servicePool = servicePool;
            this.AssemblyLoadMethod = AssemblyLoadMethod.LoadFrom;
        }

        public AssemblyLoadMethod AssemblyLoadMethod { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IAssembly GetAssembly([NotNull] Type type)
        {
            CodeGuard.ArgumentNotNull(type, nameof(type));
            return new AssemblyWrap(Assembly.GetAssembly(type));
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IAssembly GetEntryAssembly()
        {
            return new AssemblyWrap(Assembly.GetEntryAssembly());
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IAssembly LoadAssembly(string path)
        {
            switch (this.AssemblyLoadMethod)
            {
                case AssemblyLoadMethod.LoadFrom:
                    return this.LoadAssemblyLoadFrom(path);
                case AssemblyLoadMethod.LoadFile:
                    return this.LoadAssemblyLoadFile(path);
                default:
                    // Reached only for a value outside the two named members, such as an integer
                    // cast to AssemblyLoadMethod.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Type[] GetTypes(IAssembly assembly)
        {
            // Reflection's GetTypes throws ReflectionTypeLoadException when any type in the
            // assembly cannot be loaded.
            return assembly.AssemblyInstance.GetTypes();
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public T CreateInstanceOf<T>(IAssembly assembly) where T : class
        {
            var searchType = typeof(T);
            // The first match in GetTypes order wins, and T itself matches because a type is
            // assignable to itself. If nothing matches, null goes to the pool.
            var instanceType = this.GetTypes(assembly).FirstOrDefault(t => searchType.IsAssignableFrom(t));

            return (T)this._servicePool.CreateInstance(instanceType);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IAssembly LoadAssemblyLoadFrom(string path)
        {
            return new AssemblyWrap(Assembly.LoadFrom(path));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IAssembly LoadAssemblyLoadFile(string path)
        {
            return new AssemblyWrap(Assembly.LoadFile(path));
        }
    }
}
