namespace PELTELOR.ElreVia.TestTableObject
{
    using System;
    using PELTELOR.ElreVia.Core.Components;

    /// <summary>Element of the table</summary>
    [ReleasedInterface]
    public interface ITestTableElement : ITestTableElementAcceptor, ICloneable
    {
        /// <summary>Position</summary>
        long Position { get; }
        
        /// <summary>Parant element, or null for no parent element</summary>
        ITestTableElement Parent { get; }
    }
}
