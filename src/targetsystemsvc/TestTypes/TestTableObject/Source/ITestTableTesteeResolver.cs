namespace PELTELOR.ElreVia.TestTableObject
{
    using System.Collections.Generic;
    using PELTELOR.ElreVia.Core.Components;

    /// <summary>Resolves the testee of a table</summary>
    [ReleasedInterface]
    public interface ITestTableTesteeResolver
    {
        /// <summary>Searches the testee at <paramref name="stPath"/></summary>
        /// <returns>True if the testee was found; otherwise, false.</returns>
        bool FindTestee(string stPath);

        /// <summary>Gets the input and output variables of the testee</summary>
        /// <returns>True on success; otherwise, false.</returns>
        bool GetVariables(out ICollection<IVariableType> inputs, out ICollection<IVariableType> outputs);

        /// <summary>Testee</summary>
        string Testee { get; }
    }
}
