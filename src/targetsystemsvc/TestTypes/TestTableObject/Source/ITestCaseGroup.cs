namespace PELTELOR.ElreVia.TestTableObject
{
    using PELTELOR.ElreVia.Core.Components;
    
    /// <summary>Interface for test case groups</summary>
    [ReleasedInterface]
    public interface ITestCaseGroup : ITestCaseOrGroup, ITestCaseOrGroupContainer
    {
        /// <summary>Name of the test case group (Readonly)</summary>
        string FullName { get; }
    }
}
