namespace PELTELOR.ElreVia.TestTableObject
{
    using System;
    using PELTELOR.ElreVia.Core.Components;
    using PELTELOR.ElreVia.Core.Objects;

    /// <summary>Interface to a test table object</summary>
    /// <see cref="ITestTableHelper.CreateTestTable(string, string, string, string, string[])"/>
    [ReleasedInterface]
    public interface ITestTableObject : IGenericObject, ITestCaseOrGroupContainer, IGlobalTestPropertyDefiner
    {
        /// <summary>Timeout</summary>
        /// <exception cref="FormatException">Syntax error in <paramref name="value"/></exception>
        /// <exception cref="ArgumentException"><paramref name="value"/> is zero or negative</exception>
        string Timeout { get; set; }

        /// <summary>Default timeout of test cases</summary>
        /// <exception cref="FormatException">Syntax error in <paramref name="value"/></exception>
        /// <exception cref="ArgumentException"><paramref name="value"/> is zero or negative</exception>
        string TestCaseTimeout { get; set; }
        
        /// <summary>Object the table refers to. Value must not be null nor an empty string.</summary>
		/// <exception cref="ArgumentException"><see cref="Testee"/> was set with null or empty string</exception>
        string Testee { get; set; }
        
        /// <summary>Global failure mode</summary>
        FailureMode? FailureMode
        { get; set; }

        /// <summary>Provides information about variable types</summary>
        IVariableTypeMapping VariableTypeMapping
        { get; }
        
        /// <summary>Gets the test table element at position <param name="nPosition"/></summary>
        ITestTableElement GetElement(long nPosition);
        
        /// <summary>Indicates whether a test table element at position <param name="nPosition"/> exists</summary>
        bool ContainsElement(long nPosition);
    }
}
