namespace PELTELOR.ElreVia.TestTableObject
{
	using PELTELOR.ElreVia.Core.Components;

	/// <summary>Specify the duration in TimeSpan format</summary>
    [ReleasedInterface]
    public interface ITimeSpanTestStepDuration : ITestStepDuration
    {
        /// <summary>Time in TimeSpan format</summary>
        string TimeSpan { get; set; }
    }
}
