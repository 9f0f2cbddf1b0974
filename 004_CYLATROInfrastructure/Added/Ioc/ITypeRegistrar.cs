/*
 * Registration side of the container: typed, named, type-object and factory registrations. It also
 * exposes the plain IServiceCollection list, so Microsoft-style extension methods can add
 * descriptors too.
 */
using LightInject;
using Microsoft.Extensions.DependencyInjection;

namespace CYLATRO.Infrastructure.Ioc
{
    /// <summary>
    /// Registers services in the container (modules get it in Configure); as an
    /// <see cref="IServiceCollection"/> it also takes Microsoft registrations.
    /// </summary>
    public interface ITypeRegistrar : IServiceCollection
    {
        void RegisterType<TRegister>();

        void RegisterType<TRegister, TImplementation>()
            where TImplementation : TRegister;

        void RegisterType<TRegister, TImplementation>(string registrationName)
            where TImplementation : TRegister;

        /// <summary>
        /// The factory receives the resolver, so it can pull in other services when it runs.
        /// </summary>
        void RegisterType<TRegister>(Func<IInstanceResolver, TRegister> factory);

        /// <summary>
        /// Non-generic forms for types known only at run time.
        /// </summary>
        void RegisterType(Type registerType, Type implementingType);

        void RegisterType(Type registerType, Type implementingType, string registrationName);

        void RegisterTypeInstance<TRegister>(TRegister instance);

        /// <summary>
        /// This overload's factory gets LightInject's own IServiceFactory instead of the resolver.
        /// </summary>
        void RegisterTypeInstance<TRegister>(Func<IServiceFactory, TRegister> factory);

        void RegisterTypeInstance(Type implementationType, object instance);

        void RegisterTypeInstance<TRegister, TImplementation>()
            where TImplementation : TRegister;

        void RegisterTypeInstance<TRegister, TImplementation>(bool immediateCreation)
            where TImplementation : TRegister;

        void RegisterTypeAll(Type implementationToResolve, List<Type> interfacesToRegister, bool useTypeNameAsRegistrationName);
    }
}
