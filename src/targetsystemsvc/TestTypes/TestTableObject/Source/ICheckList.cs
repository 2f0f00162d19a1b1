namespace PELTELOR.ElreVia.TestTableObject
{
    using System.Collections.Generic;
    using PELTELOR.ElreVia.Core.Components;

    /// <summary>Interface to a list of checks</summary>
    [ReleasedInterface]
    public interface ICheckList : IList<ICheck>, ITestTableElement
    {
        /// <summary>Gets or set a table specific failure mode that overrides the global failure mode</summary>
        FailureMode? FailureMode
        { get; set; }
    }
}
