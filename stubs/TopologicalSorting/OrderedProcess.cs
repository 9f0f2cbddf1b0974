// Stand-in for the TopologicalSorting package (not served by NuGet here): the members the program calls.
namespace TopologicalSorting
{
    /// <summary>
    /// One node of a <see cref="DependencyGraph{T}"/> carrying a value.
    /// </summary>
    public class OrderedProcess<T>
    {
        public OrderedProcess(DependencyGraph<T> graph, T value)
        {
            Graph = graph ?? throw new ArgumentNullException(nameof(graph));
            Value = value;
            graph.Processes.Add(this);
        }

        public DependencyGraph<T> Graph { get; }

        public T Value { get; }

        internal HashSet<OrderedProcess<T>> Predecessors { get; } = new();

        /// <summary>
        /// This process must come after the given ones.
        /// </summary>
        public OrderedProcess<T> After(params OrderedProcess<T>[] predecessors)
        {
            foreach (var predecessor in predecessors)
            {
                if (predecessor.Graph != Graph)
                    throw new ArgumentException("Processes must belong to the same graph.", nameof(predecessors));
                Predecessors.Add(predecessor);
            }

            return this;
        }
    }
}
