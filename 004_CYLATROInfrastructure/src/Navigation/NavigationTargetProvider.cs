/*
 * Maps navigation target names to types and creates a fresh target instance on each lookup.
 * Register keys a type by its simple name, the same name that NavigationTargetExtensions puts into
 * URIs. GetNavigationTargetByUri strips a leading slash from the URI path and looks up the rest by
 * name, and the instance resolver creates the instance.
 */
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Infrastructure.Shared;
using System;
using System.Linq;
using System.Collections.Concurrent;
using System.Collections.Generic;
using CYLATRO.Shared.Extensions;
using System.Runtime.CompilerServices;

namespace CYLATRO.Infrastructure.Navigation
{
    public class NavigationTargetProvider : INavigationTargetProvider, IInitializationRoot, IDisposable, INavigationTargetRegistry
    {
        #region Private fields

        private readonly IInstanceResolver instanceResolver;
        /// <summary>
        /// Keys are simple type names, compared with the dictionary's default case-sensitive string
        /// comparison.
        /// </summary>
        private readonly ConcurrentDictionary<string, Type> navigationTargetMapping;

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavigationTargetProvider(IInstanceResolver instanceResolver)
        {
            this.navigationTargetMapping = new ConcurrentDictionary<string, Type>();
            this.instanceResolver = instanceResolver;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<string> GetNavigationTargetNames()
        {
            return this.navigationTargetMapping.Keys.ToList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string RemoveLeadingSlash(Uri requestUri)
        {
            // Only one leading slash is removed, so a path of /HomeView gives the name HomeView.
            string path = requestUri.GetAbsolutePath();

            if (path.StartsWith("/"))
            {
                return path.Remove(0, 1);
            }
            return path;
        }

        #region INavigationTargetProvider Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public INavigationTarget GetNavigationTargetByUri(Uri requestUri)
        {
            var targetName = this.RemoveLeadingSlash(requestUri);
            return GetNavigationTargetByName(targetName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public INavigationTarget GetNavigationTargetByName(string name)
        {
            Type viewType;
            if (this.navigationTargetMapping.TryGetValue(name, out viewType))
            {
                // A new instance is resolved on every call, and nothing is cached here.
                return (INavigationTarget)this.instanceResolver.CreateInstance(viewType);
            }

            // Names that were never registered end up here, and the message includes the name that
            // was looked up.
            throw new NavigationTargetNotFoundException("Navigation target '" + name + "' could not be found.");
        }

        #endregion INavigationTargetProvider Members

        #region INavigationTargetRegistry Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register(Type type)
        {
            // TryAdd ignores a later type with the same simple name, so the first registration
            // stays in effect.
            this.navigationTargetMapping.TryAdd(type.Name, type);
        }

        #endregion INavigationTargetRegistry Members
    }
}
