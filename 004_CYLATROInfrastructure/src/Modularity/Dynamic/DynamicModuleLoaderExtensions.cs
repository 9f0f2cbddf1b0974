/*
 * Registers the module loader for dependency injection and adds sequence helpers for discovered
 * core modules. One removes duplicates through DynamicCoreModuleEqualityComparer. The other is a
 * lazy topological sort that places each module after the modules whose marker interfaces it
 * depends on.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using CYLATRO.Shared.Extensions;
using log4net;
using Microsoft.Extensions.DependencyInjection;
using TopologicalSorting;

namespace CYLATRO.Infrastructure.Modularity.Dynamic
{
    public static class DynamicModuleLoaderExtensions
    {
        public static void AddModuleLoader(this IServiceCollection typeRegistrar)
        {
            typeRegistrar.ArgumentNotNull(nameof(typeRegistrar));
            // As a singleton, every resolve shares one loader and therefore one lazily built
            // composition container.
            typeRegistrar.AddSingleton<IDynamicModuleLoader, DynamicModuleLoader>();
        }

        private static readonly ILog Logger = LogManager.GetLogger(typeof(DynamicModuleLoaderExtensions));

        public static IEnumerable<IDynamicCoreModule> Distinct(this IEnumerable<IDynamicCoreModule> modules)
        {
            modules.ArgumentNotNull(nameof(modules));

            // Passing a comparer selects the LINQ overload, so this call does not recurse into
            // this method.
            return modules.Distinct(new DynamicCoreModuleEqualityComparer());
        }

        public static IEnumerable<IDynamicCoreModule> TopologicSort(this IEnumerable<IDynamicCoreModule> modules)
        {
            modules.ArgumentNotNull(nameof(modules));
            var sw = Stopwatch.StartNew();
            var dependencyGraph = new DependencyGraph<IDynamicCoreModule>();
            // Every module gets a process node in one shared graph before any edge is added, so
            // the lookups below can see all of them.
            var processes = modules.Select(
                    x => new { Module = x, Process = new OrderedProcess<IDynamicCoreModule>(dependencyGraph, x) })
                .ToList();
            processes.ForEach(process =>
            {
                var dependencyModuleMarkers = process.Module.DependendModuleMarkers.ToList();
                foreach (var dependency in dependencyModuleMarkers)
                {
                    // Each marker is matched to the first module whose type implements it; a
                    // marker with no matching module adds no edge, and later matching modules are
                    // ignored.
                    var dependencyProcess = processes.FirstOrDefault(
                        j => j.Module.GetType().ImplementsInterfaceEx(dependency));
                    if (dependencyProcess != default)
                    {
                        process.Process.After(dependencyProcess.Process);
                    }
                }
            });

            // As an iterator nothing is sorted until the caller enumerates, and the elapsed time
            // is logged only once enumeration reaches the end.
            foreach (var process in dependencyGraph.CalculateSort())
            {
                yield return process.Value;
            }

            sw.Stop();
            Logger.InfoFormat(CultureInfo.InvariantCulture, "Module Sort executed in {0}", sw.Elapsed);
        }
    }
}
