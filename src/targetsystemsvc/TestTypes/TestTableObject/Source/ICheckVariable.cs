namespace PELTELOR.ElreVia.TestTableObject
{
    using PELTELOR.ElreVia.Core.Components;

    /// <summary>Check of a variable</summary>
    [ReleasedInterface]
    public interface ICheckVariable : ICheck
    {
        /// <summary>Variable name</summary>
        string Variable { get; set; }

        /// <summary>Precision</summary>
        string Precision { get; set; }
    }
}
