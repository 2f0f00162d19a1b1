namespace PELTELOR.ElreVia.TestTableObject
{
    using PELTELOR.ElreVia.Core.Components;

    /// <summary>Base interface of all checks</summary>
    [ReleasedInterface]
    public interface ICheck : ITestTableElement
    {
        /// <summary>Check specific failure mode that overrides the global failure mode</summary>
        FailureMode? FailureMode { get; set; }
    }
}
