// Stand-in for the TopologicalSorting package (not served by NuGet here): the members the program calls.
namespace TopologicalSorting
{
    /// <summary>
    /// The processes of one sort and the order constraints between them.
    /// </summary>
    public class DependencyGraph<T>
    {
        internal List<OrderedProcess<T>> Processes { get; } = new();

        /// <summary>
        /// Every process after all those it must follow; processes without an order between them
        /// keep the order in which they were created. A cycle throws
        /// <see cref="InvalidOperationException"/>.
        /// </summary>
        public IEnumerable<OrderedProcess<T>> CalculateSort()
        {
            var result = new List<OrderedProcess<T>>(Processes.Count);
            var done = new HashSet<OrderedProcess<T>>();
            while (result.Count < Processes.Count)
            {
                var next = Processes.FirstOrDefault(p => !done.Contains(p) && p.Predecessors.All(done.Contains));
                if (next == null)
                    throw new InvalidOperationException("The dependency graph contains a cycle.");
                done.Add(next);
                result.Add(next);
            }

            return result;
        }
    }
}
