/*
 * Holds the outcome of a resolver test as three read-only maps, one per failure category, each
 * from a failed type to the exception it threw.
 */
using System;
using System.Collections.Generic;


namespace CYLATRO.Infrastructure.Ioc.Tester
{
    public sealed class DependencyResolverTesterResult
    {
        /// <summary>
        /// Internal, so only code in this assembly creates results; the dictionaries are stored by
        /// reference as given.
        /// </summary>
        internal DependencyResolverTesterResult(
            IReadOnlyDictionary<Type, Exception> unknown,
            IReadOnlyDictionary<Type, Exception> dependencyMissing,
            IReadOnlyDictionary<Type, Exception> connectionerror)
        {
            Unknown = unknown;
            DependencyMissing = dependencyMissing;
            Connectionerror = connectionerror;
        }

        public IReadOnlyDictionary<Type, Exception> Connectionerror { get; }

        public IReadOnlyDictionary<Type, Exception> DependencyMissing { get; }

        public IReadOnlyDictionary<Type, Exception> Unknown { get; }
    }
}
