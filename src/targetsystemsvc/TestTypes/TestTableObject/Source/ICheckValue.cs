namespace PELTELOR.ElreVia.TestTableObject
{
    using System;
    using PELTELOR.ElreVia.Core.Components;
    
    /// <summary>Check whether a variable is in relation with a value</summary>
    [ReleasedInterface]
    public interface ICheckValue : ICheckVariable
    {
        /// <summary>Value</summary>
        /// <exception cref="ArgumentException"><see cref="Value"/> was set with null or empty string</exception>
        string Value { get; set; }
        
        /// <summary>Relational operation</summary>
        CheckValueOperation Operation { get; set; }
    }
}
