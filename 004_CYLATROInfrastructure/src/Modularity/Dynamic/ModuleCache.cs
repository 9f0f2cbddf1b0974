/*
 * JSON cache record holding the entry assembly version, the scanned directory path and the
 * assembly-qualified names of part types.
 */
using System.Collections.Generic;

namespace CYLATRO.Infrastructure.Modularity.Dynamic
{
    internal class ModuleCache
    {
        public string Version { get; set; }

        public string Dictionary { get; set; }

        public List<string> Types { get; } = new List<string>();
    }
}
