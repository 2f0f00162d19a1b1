namespace PELTELOR.ElreVia.TestTableObject
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using PELTELOR.ElreVia.Core.Components;
    using PELTELOR.ElreVia.Core.Messages;

    /// <summary>Helper interface for loading és storing a test table as XML and creating objects</summary>
    [ReleasedInterface]
    public interface ITestTableHelper
	{
		/// <summary>Writes a table as XML</summary>
		/// <param name="table">Instance of ITestTableObject</param>
		/// <param name="writer">Instance of XmlWriter</param>
		void WriteXml(ITestTableObject table, XmlWriter writer);

		/// <summary>Reads a table from stream</summary>
		/// <param name="table">Element the XML data refers to</param>
		/// <param name="bMerge">Indicates whether data will be added or replaced</param>
		/// <param name="reader">Instance of XmlReader</param>
		void ReadXml(ITestTableObject table, XmlReader reader, bool bMerge = false);

		/// <summary>Get defaultsettings for the XML reading</summary>
		/// <returns>XmlReaderSettings instance</returns>
		XmlReaderSettings GetDefaultReaderSettings();
        
        /// <summary>Get defaultsettings for the XML writing</summary>
        /// <param name="bCompact">Remove whitespace from stream</param>
        /// <returns>XmlWriterSettings instance</returns>
        XmlWriterSettings GetDefaultWriterSettings(bool bCompact = false);

        /// <summary>Checks the given table whether is consistence or not</summary>
        /// <param name="table">Table to check</param>
        /// <param name="severities">None or empty set means all severities. Other words, default value is null.</param>
        /// <returns>Collection of messages contained all or specific severity levels</returns>
        IEnumerable<IMessage> CheckConsistency(ITestTableObject table, Severity? severities = null);

		/// <summary>Creates am instance implementing ITestTableObject</summary>
		/// <param name="name">Name of table</param>
		/// <param name="testee">Test object the table refers to</param>
        /// <param name="description">Table Comment</param>
		/// <param name="timeout">Read about explicit conversion from string to TestTableTimeSpan</param>
		/// <param name="categories">Categories the table contains</param>
		/// <returns>Instance implementing ITestTableObject</returns>
        /// <exception cref="FormatException">Syntax error in <paramref name="value"/></exception>
        /// <exception cref="ArgumentException"><paramref name="value"/> is zero or negative</exception>
        /// <exception cref="ArgumentNullException"><paramref name="name"/> is null or empty</exception>
        ITestTableObject CreateTestTable ( string name, string testee, string description = "", string timeout = "", params string[] categories);

        /// <summary>Creates a new test case group</summary>
        /// <param name="name">Name of test case group</param>
        /// <param name="description">Test case group comment</param>
        /// <param name="categories">Categories the test case group contains</param>
        /// <returns>Instance of ITestCaseGroup</returns>
        ITestCaseGroup CreateTestCaseGroup(string name, string description = "", params string[] categories);

        /// <summary>Creates a new test case</summary>
        /// <param name="name">Name of test case group</param>
        /// <param name="type">Behavour of test case addressing the testee</param>
        /// <param name="description">Test case group comment</param>
        /// <param name="timeout">Read about explicit conversion from string to TestTableTimeSpan</param>
        /// <param name="categories">Categories the test case contains</param>
        /// <returns>Instance of ITestCase</returns>
        /// <exception cref="FormatException">Syntax error in <paramref name="value"/></exception>
        /// <exception cref="ArgumentException"><paramref name="value"/> is zero or negative</exception>
        /// <exception cref="ArgumentNullException"><paramref name="name"/> is null or empty</exception>
        ITestCase CreateTestCase(string name, TestCaseType type, string description = "", string timeout = "", params string[] categories);

        /// <summary>Creates a new test step</summary>
        /// <param name="durationCycleCount">Number of cycles</param>
        /// <param name="description">A comment for this step</param>
        /// <param name="callTestee">Indicates whether this test step calls testee</param>
        /// <returns>Instance of ITestStep</returns>
        /// <exception cref="ArgumentException"><paramref name="durationCycleCount"/> is zero or negative</exception>
        ITestStep CreateTestStep(long durationCycleCount = 1, string description = "", bool callTestee = true);

        /// <summary>Creates a new test step</summary>
        /// <param name="durationTimeSpan">Duration in TimeSpan format</param>
        /// <returns>Instance of ITestStep</returns>
        /// <exception cref="FormatException"><paramref name="value"/> in <paramref name="durationTimeSpan"/> is invalid</exception>
        /// <param name="description">A comment for this step</param>
        /// <param name="callTestee">Indicates whether this test step calls testee</param>
        /// <exception cref="ArgumentNullException"><paramref name="durationTimeSpan"/> is null or an empty string</exception>
        ITestStep CreateTestStep (string durationTimeSpan , string description = "", bool callTestee = true);

        /// <summary>Creates a new test step</summary>
        /// <param name="duration">Duration of the test step</param>
        /// <param name="description">A comment for this step</param>
        /// <param name="callTestee">Indicates whether this test step calls testee</param>
        /// <returns>Instance of ITestStep</returns>
        /// <exception cref="FormatException"><paramref name="value"/> in <paramref name="duration"/> is invalid</exception>
        /// <exception cref="ArgumentNullException"><paramref name="duration"/> is null or an empty string</exception>
        ITestStep CreateTestStep(ITestStepDuration duration, string description = "", bool callTestee = true);

        /// <summary>Creates a check for a variable</summary>
        /// <param name="variable">Name of a variable</param>
        /// <param name="operation">Operation</param>
        /// <param name="value">Value</param>
        /// <param name="precision">Precision</param>
        /// <param name="failuremode">Optional failure mode</param>
        /// <returns>Instance of ICheckValue</returns>
        ICheckValue CreateCheckVariable (string variable, CheckValueOperation operation, string value, string precision = "", FailureMode? failuremode = null);

        /// <summary>Creates a check for a value range</summary>
        /// <param name="variable">Name of a variable</param>
        /// <param name="lower">Lower value</param>
        /// <param name="upper">Upper value</param>
        /// <param name="precision">Precision</param>
        /// <param name="failuremode">Optional failure mode</param>
        /// <returns>Instance of ICheckRange</returns>
        ICheckRange CreateCheckRange (string variable, string lower, string upper, string precision = "", FailureMode? failuremode = null);

        /// <summary>Creates a check for a ramp</summary>
        /// <param name="variable">Name of a variable</param>
        /// <param name="type">Ramp type</param>
        /// <param name="precision">Precision</param>
        /// <param name="failuremode">Optional failure mode</param>
        /// <returns> Instance of ICheckRamp </returns>
        ICheckRamp CreateCheckRamp(string variable, RampType type, string precision = "", FailureMode? failuremode = null);

        /// <summary>Creates a check for a linear change</summary>
        /// <param name="variable">Name of a variable</param>
        /// <param name="stepsize">Step size</param>
        /// <param name="steptime">Step time</param>
        /// <param name="precision">Precision</param>
        /// <param name="failuremode">Optional failure mode</param>
        /// <returns>Instance of ICheckLinear</returns>
        ICheckLinear CreateCheckLinear(string variable, string stepsize, string steptime, string precision = "", FailureMode? failuremode = null);

        /// <summary>Creates a for for an edge</summary>
        /// <param name="variable">Name of a variable</param>
        /// <param name="targetValue">Target value</param>
        /// <param name="precision">Precision</param>
        /// <param name="failuremode">Optional failure mode</param>
        /// <returns>Instance of ICheckEdge</returns>
        ICheckEdge CreateCheckEdge(string variable, string targetValue, string precision = "", FailureMode? failuremode = null);

        /// <summary>Creates a check using an expression</summary>
        /// <param name="expression">Expression</param>
        /// <param name="failuremode">Optional failure mode</param>
        /// <returns> Instance of ICheckExpression </returns>
        ICheckExpression CreateCheckExpression(string expression, FailureMode? failuremode = null);
        
        /// <summary>Creates an assignment</summary>
        /// <param name="variable">Name of a variable</param>
        /// <param name="value">Value</param>
        /// <returns>Instance of IAssignment</returns>
        /// <exception cref="ArgumentException"><paramref name="variable"/> is null or an empty string or parameter <paramref name="value"/> is null</exception>
        IAssignment CreateAssignment (string variable, string value);
    }
}
