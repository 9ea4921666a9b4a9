/*
 * Finds cycles in a directed graph with a depth-first search that tracks the current path.
 * Reaching a node that is already on the path records the loop from that node onward. A node whose
 * search has finished is skipped from then on, and each key of the dictionary serves as a starting
 * point.
 */
using System.Collections.Generic;
using System.Linq;

namespace Survey.Core
{
    ///hledání cyklů v orientovaném grafu (sekce -> sekce, do kterých vede)
    public static class GraphExtensions
    {
        ///každý cyklus je cesta končící vrcholem, který ji uzavírá, např. A, B, A
        public static List<List<T>> FindCycles<T>(this Dictionary<T, List<T>> graph)
        {
            var cycles = new List<List<T>>();
            var finished = new HashSet<T>();
            // The chain of nodes on the current recursion; its order gives the order of each
            // reported cycle.
            var path = new List<T>();
            foreach (var node in graph.Keys)
            {
                Visit(node, graph, path, finished, cycles);
            }
            return cycles;
        }

        private static void Visit<T>(T node, Dictionary<T, List<T>> graph, List<T> path, HashSet<T> finished, List<List<T>> cycles)
        {
            if (finished.Contains(node)) return;
            int index = path.IndexOf(node);
            if (index >= 0)
            {
                // Example: with path A, B, C and an edge from C back to B, index is 1 and the
                // cycle recorded is B, C, B.
                cycles.Add(path.Skip(index).Append(node).ToList());
                return;
            }
            path.Add(node);
            // A node with no entry in the dictionary is treated as having no outgoing edges.
            if (graph.TryGetValue(node, out var nextNodes))
            {
                // Distinct stops a repeated edge from recording the same cycle twice.
                foreach (var next in nextNodes.Distinct())
                {
                    Visit(next, graph, path, finished, cycles);
                }
            }
            path.RemoveAt(path.Count - 1);
            finished.Add(node);
        }
    }
}
