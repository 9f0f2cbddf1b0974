/*
 * Builds the DiContainer singleton from the given substitutes and modules, then tries to resolve
 * every registered service type in one namespace and sorts the failures by cause.
 * StartupWawiNonUiAndGetRegisteredTypes registers the substitutes, the container's own interfaces
 * and a message hub, configures the modules in parallel, and reads the service types registered in
 * the underlying LightInject container. TestClassDependencyResolve resolves each selected type
 * through IDependencyResolver.GetAllInstances. It files each exception as a connection-string
 * error, a missing dependency or an unknown error, based on how the flattened exception messages
 * begin.
 */
#nullable enable
using CYLATRO.Infrastructure.Modularity;
using CYLATRO.Shared.Extensions;
using LightInject;
using Easy.MessageHub;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CYLATRO.Infrastructure.Ioc;
using DiContainer = CYLATRO.Infrastructure.Ioc.DiContainer;

namespace CYLATRO.Infrastructure.Ioc.Tester
{
    public class DependencyResolverTester
    {
        /// <summary>
        /// A registered type is skipped if any type listed here is that type or derives from or
        /// implements it; the check is IsAssignableFrom called on the registered type.
        /// </summary>
        public IList<Type> NontestableTypes { get; } = new List<Type>();

        /// <summary>
        /// bootupCall runs after the modules are configured and before any type is resolved.
        /// Because the branches below are exclusive, each failing type lands in exactly one of the
        /// three result dictionaries.
        /// </summary>
        public DependencyResolverTesterResult TestClassDependencyResolve(string classNamespace, IDictionary<Type, object> substitutes,
            IList<IModule> modules, List<string> classNamesToIgnore, Action<IServicePool>? bootupCall)
        {
            // You can define for every test class all dependencies that need to be substituted
            var (servicepool, type2FactoryMap) = StartupWawiNonUiAndGetRegisteredTypes(modules, substitutes);

	        bootupCall?.Invoke(servicepool);

            var unknownList = new Dictionary<Type, Exception>();
            var connectionList = new Dictionary<Type, Exception>();
            var dependencyList = new Dictionary<Type, Exception>();

            // Types with a null or blank namespace are dropped. The match is a plain
            // case-insensitive prefix, so the prefix "CYLATRO.Infra" matches both
            // "CYLATRO.Infrastructure" and "cylatro.infra.x".
            foreach (var typeRegistration in type2FactoryMap.Keys.OfType<Type>().Where(x => !string.IsNullOrWhiteSpace(x.Namespace) && x.Namespace.StartsWith(classNamespace, StringComparison.OrdinalIgnoreCase)))
            {
                // Test class initialization 
                try
                {
	                // Skipped types are neither resolved nor reported in any result list.
	                if (ShouldTestTypeInitialization(typeRegistration, classNamesToIgnore))
	                {
		                ((IDependencyResolver)servicepool).GetAllInstances(typeRegistration);
	                }
                }
                catch (Exception ex)
                {
                    // Drops AggregateException wrappers and joins the remaining messages with
                    // newlines, so the prefix checks below see only the message that comes first.
                    var flattenedExceptionStacktrace = string.Join(Environment.NewLine, ex.FlattenInnerExceptions().Where(ex => !(ex is AggregateException)).Select(ex => ex.Message));

                    // The connection-string check runs first, so a text that would match both
                    // checks is filed as a connection error.
                    if (IsConnectionStringError(flattenedExceptionStacktrace))
                    {
                        connectionList.Add(typeRegistration, ex);
                    }
                    else if (IsDependencyMissingError(flattenedExceptionStacktrace))
                    {
                        dependencyList.Add(typeRegistration, ex);
                    }
                    else
                    {
                        unknownList.Add(typeRegistration, ex);
                    }
                }
            }

            return new DependencyResolverTesterResult(unknownList, dependencyList, connectionList);
        }

        private static (IServicePool servicepool, IDictionary type2FactoryMap) StartupWawiNonUiAndGetRegisteredTypes(IList<IModule> modules
            , IDictionary<Type, object> substitutes)
        {
            var servicepool = DiContainer.Instance;

            // Register the substitutes
            substitutes.ForEach(x => servicepool.RegisterTypeInstance(x.Key, x.Value));



            // Registers the container under its own resolver, registrar and pool interfaces, so
            // modules and resolved types can receive it as a dependency.
            servicepool.RegisterTypeInstance<IInstanceResolver>(servicepool);
            servicepool.RegisterTypeInstance<ITypeRegistrar>(servicepool);
            servicepool.RegisterTypeInstance<IServicePool>(servicepool);

            servicepool.RegisterTypeInstance<IMessageHub>(new MessageHub());



            // Configure all given modules in parallel
            modules.AsParallel().ForAll(module => module.Configure(servicepool));

            // ForAll blocks until every module's Configure has returned, so the map read here
            // includes all module registrations.
            var type2FactoryMap = GetRegisteredTypesWithReflection();



            return (servicepool, type2FactoryMap);
        }

        /// <summary>
        /// Names are compared by simple Name, not FullName. IsAbstract is also true for interfaces,
        /// so interface service types return false as well.
        /// </summary>
        private bool ShouldTestTypeInitialization(Type typeRegistration, IEnumerable<string> classNamesToIgnore)
        {
	        if (classNamesToIgnore.Contains(typeRegistration.Name)
	            || typeRegistration.ContainsGenericParameters
	            || typeRegistration.IsAbstract
	            || typeRegistration.IsGenericTypeDefinition
	            || NontestableTypes.Any(typeRegistration.IsAssignableFrom))
	        {
		        return false;
	        }

	        return true;
        }

        private static bool IsConnectionStringError(string flattenedExceptionStacktrace)
        {
            // Culture-sensitive, case-sensitive prefix match against the German message text.
            return flattenedExceptionStacktrace.StartsWith(@"Die ConnectionString-Eigenschaft wurde nicht initialisiert.");
        }

        private bool IsDependencyMissingError(string flattenedExceptionStacktrace)
        {
            // Ordinal prefix match that ignores case.
            return flattenedExceptionStacktrace.StartsWith("Unable to resolve", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Reads the registered services of the LightInject container.
        /// </summary>
        /// <returns>Dictionary keyed by the registered service types.</returns>
        private static IDictionary GetRegisteredTypesWithReflection()
        {
            var container = DiContainer.Instance.Container;
            // A type registered several times becomes one key whose value lists all its
            // registrations; the caller uses only the keys.
            return container.AvailableServices.GroupBy(x => x.ServiceType).ToDictionary(x => x.Key, x => x.ToList());
        }
    }
}
