namespace PELTELOR.ElreVia.TestTableObject
{
    using PELTELOR.ElreVia.Core.Components;

    /// <summary>Type of a variable</summary>
    [ReleasedInterface]
    public interface IVariableType : ITestTableElement
    {
        /// <summary>Variable name</summary>
        string Variable { get; set; }

        /// <summary>Type name</summary>
        string Type { get; set; }
    }
}
