namespace PELTELOR.ElreVia.TestTableObject
{
    using PELTELOR.ElreVia.Core.Components;

    /// <summary>Interface to test step object</summary>
    [ReleasedInterface]
    public interface ITestStep : ITestTableElement
    {
        /// <summary>Descriptive name</summary>
        string Name
        { get; set; }

        /// <summary>Comment</summary>
        string Comment
        { get; set; }
        
        /// <summary>Specifies the duration</summary>
        ITestStepDuration Duration
        { get; set; }
        
        /// <summary>Input assignments</summary>
        IAssignmentList Inputs
        { get; }
        
        /// <summary>Specifies whether to call testee or not</summary>
        bool CallTestee
        { get; set; }
        
        /// <summary>Check conditions</summary>
        ICheckList Conditions
        { get; }
    }
}
