namespace PELTELOR.ElreVia.TestTableObject
{
    using PELTELOR.ElreVia.Core.Components;

    /// <summary>Check whether a variable will && has ever reach a specific value</summary>
    [ReleasedInterface]
    public interface ICheckEdge : ICheckVariable
    {
        /// <summary>Variable value</summary>
        /// <exception cref="System.ArgumentException"><see cref="TargetValue"/> was set with null or empty string</exception>
        string TargetValue { get; set; }
    }
}
