namespace PELTELOR.ElreVia.TestTableObject
{
    using PELTELOR.ElreVia.Core.Components;

    /// <summary>Interface for test cases</summary>
    [ReleasedInterface]
    public interface ITestCase : ITestCaseOrGroup
    {
        /// <summary>Behaviour of the test case addressing the testee</summary>
        TestCaseType TestCaseType { get; set; }

        /// <summary>Test steps</summary>
        ITestSteps Teststeps { get; }
    }
}
