/*
 * Exception thrown when a navigation target name has no registered type, carrying only a message.
 */
using System;
using System.Runtime.CompilerServices;

namespace CYLATRO.Infrastructure.Navigation
{
    public class NavigationTargetNotFoundException : Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavigationTargetNotFoundException(string message) : base(message)
        {
        }
    }
}
