namespace PELTELOR.ElreVia.TestTableObject
{
    using PELTELOR.ElreVia.Core.Components;
    
    /// <summary>Check whether a variable changes in a specidied way</summary>
    [ReleasedInterface]
    public interface ICheckRamp : ICheckVariable
    {
        /// <summary>Type of ramp</summary>
        RampType RampType { get; set; }
    }
}
