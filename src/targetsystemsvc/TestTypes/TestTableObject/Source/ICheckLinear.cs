namespace PELTELOR.ElreVia.TestTableObject
{
    using PELTELOR.ElreVia.Core.Components;
    
    /// <summary>Check whether a variable changes uniformly</summary>
    [ReleasedInterface]
    public interface ICheckLinear : ICheckVariable
    {
        /// <summary>Step size</summary>
        /// <exception cref="System.ArgumentException"><see cref="StepSize"/> was set with null or empty string</exception>
        string StepSize { get; set; }

        /// <summary>Step time</summary>
        /// <exception cref="System.ArgumentException"><see cref="StepTime"/> was set with null or empty string</exception>
        string StepTime { get; set; }
    }
}
