namespace PELTELOR.ElreVia.TestTableObject
{
    using System.Collections.Generic;
    using PELTELOR.ElreVia.Core.Components;

    /// <summary>Test cases and test case groups of a table or group</summary>
    [ReleasedInterface]
    public interface ITestCaseOrGroupContainer : IList<ITestCaseOrGroup>
    {
    }
}
