namespace PELTELOR.ElreVia.TestTableObject
{
    using PELTELOR.ElreVia.Core.Components;

    /// <summary>Base interface of the durations of a test step</summary>
    [ReleasedInterface]
    public interface ITestStepDuration : ITestTableElement
    {
    }
}
