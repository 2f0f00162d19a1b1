using System;
using System.Collections.Generic;
using PELTELOR.ElreVia.Core.Components;

namespace PELTELOR.ElreVia.TestTableObject
{
    /// <summary> interface for calback to hold the current test table 
    ///           columns persistent for future test table editor usage</summary>
    [ReleasedInterface]
    public interface ITableColumnService
    {
        /// <summary>
        /// Receives the object's GUID and its current input and output variables.
        /// </summary>
        void SaveToOptions(Guid guidObject, IList<IVariableType> inputs, IList<IVariableType> outputs);
    }
}
