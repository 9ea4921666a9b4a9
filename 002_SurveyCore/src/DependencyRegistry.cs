/*
 * Tells StructureMap to build a SqlDataContext by calling its parameterless constructor whenever
 * one is requested.
 */
using Survey.Core.Repository;
using StructureMap.Configuration.DSL;

namespace Survey.Core
{
    public class DependencyRegistry : Registry
    {
        protected override void configure()
        {
            ForRequestedType<SqlDataContext>().TheDefault.Is.ConstructedBy(() => new SqlDataContext());
        }
    }
}
