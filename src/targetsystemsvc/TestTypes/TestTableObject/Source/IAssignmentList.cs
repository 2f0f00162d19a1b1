namespace PELTELOR.ElreVia.TestTableObject
{
    using System.Collections.Generic;
    using PELTELOR.ElreVia.Core.Components;

    /// <summary>Interface to a list of assignments</summary>
    [ReleasedInterface]
    public interface IAssignmentList : IList<IAssignment>, ITestTableElement
    {
    }
}
