/*
 * Defines a contract exposing a readable and writable list of PersistedFilterWithBooleanOperation
 * entries.
 */
using System.Collections.Generic;

namespace VelnoRex.CommonControls.Filtering.Implementations.Persistance
{
    public interface IFilters
    {
        List<PersistedFilterWithBooleanOperation> Filters { get; set; }
    }
}
