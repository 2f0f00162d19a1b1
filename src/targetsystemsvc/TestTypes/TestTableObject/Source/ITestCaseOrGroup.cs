namespace PELTELOR.ElreVia.TestTableObject
{
    using PELTELOR.ElreVia.Core.Components;

    /// <summary>Base interface for test cases and test case groups</summary>
    [ReleasedInterface]
    public interface ITestCaseOrGroup : IGlobalTestPropertyDefiner
    {
        /// <summary>Timeout</summary>
        string Timeout { get; set; }
    }
}
