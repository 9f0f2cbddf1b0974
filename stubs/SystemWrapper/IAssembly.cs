// Stand-in for the SystemInterface package (not served by NuGet here): the members the program calls.
using System.Reflection;

namespace SystemInterface.Reflection
{
    /// <summary>
    /// Wraps an <see cref="Assembly"/> so it can be replaced in tests.
    /// </summary>
    public interface IAssembly
    {
        Assembly AssemblyInstance { get; }
    }
}
