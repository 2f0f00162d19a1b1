namespace PELTELOR.ElreVia.TestTableObject
{
    using PELTELOR.ElreVia.Core.Components;

    /// <summary>Check whether a variable is within a specific range</summary>
    [ReleasedInterface]
    public interface ICheckRange : ICheckVariable
    {
        /// <summary>Lower value</summary>
        /// <exception cref="System.ArgumentException"><see cref="Lower"/> was set with null or empty string</exception>
        string Lower { get; set; }

        /// <summary>Upper value</summary>
        /// <exception cref="System.ArgumentException"><see cref="Upper"/> was set with null or empty string</exception>
        string Upper { get; set; }
    }
}
