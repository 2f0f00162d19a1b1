namespace PELTELOR.ElreVia.TestTableObject
{
    using System;
    using System.Runtime.CompilerServices;
    using PELTELOR.ElreVia.Core.Components;

    /// <summary>Exception cased by the table</summary>    
    [ReleasedClass]
    public class TestTableException : Exception
    {
        #region Fields
        /// <summary>
        /// No constructor sets these context values. They stay null, 0 and Guid.Empty until the
        /// thrower assigns them through the setters. Index 0 alone therefore cannot tell whether a
        /// test case was recorded.
        /// </summary>
        private string _tcName;
        private int _tcIndex;
        private Guid _objectGuid = Guid.Empty;
        #endregion

        #region Constructors
        /// <summary>Create a test table exception</summary>
        /// <param name="stMessage">Message text</param>
        public TestTableException(string stMessage)
        :   base(stMessage)
        {}

        /// <summary>Create a test table exception</summary>
        /// <param name="stMessage">Message text</param>
        /// <param name="innerException">Inner exception</param>
        public TestTableException(string stMessage, Exception innerException = null)
        : base(stMessage, innerException)
        {}
        #endregion

        #region Properties
        /// <summary>Objetc GUID</summary>
        public Guid ObjectGuid
        {
            get { return _objectGuid; }
            set { _objectGuid = value; }
        }

        /// <summary>Name of the test case that caused the exception</summary>
        public string TestCaseName
        {
            get { return _tcName; }
            set { _tcName = value; }
        }
        
        /// <summary>Index of the test case, that caused the exception</summary>
        public int TestCaseIndex
        {
            // Not range-checked; any int, negative included, is stored as given.
            get { return _tcIndex; }
            set { _tcIndex = value; }
        }        
        #endregion
    }
    
    /// <summary>Exception caused by the table due to an access to a illegal variable</summary>    
    [ReleasedClass]
    public class TestTableVariableException : TestTableException
    {
        #region Fields
        private string _variable;
        #endregion

        #region Constructors
        /// <summary>Create a test table exception</summary>
        /// <param name="stVariable">variable name</param>
        /// <param name="stMessage">message text</param>
        public TestTableVariableException(string stVariable, string stMessage) 
            : base(stMessage)
        {
            // Stored exactly as passed, null and empty included; the message text is not built
            // from it.
            _variable = stVariable;
        }

        /// <summary>Create a test table exception</summary>
        /// <param name="stVariable">variable name</param>
        /// <param name="stMessage">message text</param>
        /// <param name="innerException">Inner exception</param>
        public TestTableVariableException(string stVariable, string stMessage, Exception innerException)
            : base(stMessage, innerException)
        {
            // Same as the two-argument constructor, with the causing exception kept as the inner
            // exception.
            _variable = stVariable;
        }
        #endregion
    }
}
