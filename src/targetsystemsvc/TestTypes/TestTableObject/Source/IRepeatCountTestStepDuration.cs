namespace PELTELOR.ElreVia.TestTableObject
{
	using PELTELOR.ElreVia.Core.Components;

    /// <summary>Counts the number of cycles of the test step</summary>
    [ReleasedInterface]
    public interface IRepeatCountTestStepDuration : ITestStepDuration
    {
        /// <summary>Number of cycles</summary>
        long Count { get; set; }
    }
}
