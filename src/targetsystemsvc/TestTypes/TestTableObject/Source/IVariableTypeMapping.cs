namespace PELTELOR.ElreVia.TestTableObject
{
    using System.Collections.Generic;
    using PELTELOR.ElreVia.Core.Components;

    /// <summary>List of variables and their types</summary>
    [ReleasedInterface]
    public interface IVariableTypeMapping : IList<IVariableType>, ITestTableElement
    {
        /// <summary>Gets the type of <paramref name="stVariable"/></summary>
        string GetType(string stVariable);

        /// <summary>Gets the position of <paramref name="stVariable"/></summary>
        long GetPosition(string stVariable);

        /// <summary>Gets type and position of <paramref name="stVariable"/></summary>
        void GetTypeAndPosition(string stVariable, out string stType, out long lPosition);

        /// <summary>Adds a variable with its type</summary>
        void AddVariable(string stVariable, string stType);

        /// <summary>Indicates whether <paramref name="stVariable"/> is contained</summary>
        bool Contains(string stVariable);

        /// <summary>Index of <paramref name="stVariable"/></summary>
        int IndexOf(string stVariable);
    }
}
