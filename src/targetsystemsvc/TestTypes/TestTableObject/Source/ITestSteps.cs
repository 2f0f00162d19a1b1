namespace PELTELOR.ElreVia.TestTableObject
{
    using System.Collections.Generic;
    using PELTELOR.ElreVia.Core.Components;

    /// <summary>Interface to the list of test steps of a test case</summary>
    [ReleasedInterface]
    public interface ITestSteps : IList<ITestStep>, ITestTableElement
    {
    }
}
