namespace PELTELOR.ElreVia.TestTableObject
{
    using PELTELOR.ElreVia.Core.Components;

    /// <summary>Assignment of a value to a variable</summary>
    [ReleasedInterface]
    public interface IAssignment : ITestTableElement
    {
        /// <summary>Variable name</summary>
        string Variable { get; set; }

        /// <summary>Value</summary>
        string Value { get; set; }
    }
}
