// Stand-in for the SystemWrapper package (not served by NuGet here): the members the program calls.
using System.Reflection;
using SystemInterface.Reflection;

namespace SystemWrapper.Reflection
{
    public class AssemblyWrap : IAssembly
    {
        public AssemblyWrap(Assembly assembly)
        {
            AssemblyInstance = assembly;
        }

        public Assembly AssemblyInstance { get; }
    }
}
