namespace PELTELOR.ElreVia.TestTableObject
{
    using PELTELOR.ElreVia.Core.Components;
    
    /// <summary>Check using an expression</summary>
    [ReleasedInterface]
    public interface ICheckExpression : ICheck
    {
        /// <summary>Expression according to IEC 61131-3</summary>
        /// <exception cref="ArgumentException">Invalid expression. The reason is specified in the exception message.</exception>
        string Expression { get; set; }
    }
}
