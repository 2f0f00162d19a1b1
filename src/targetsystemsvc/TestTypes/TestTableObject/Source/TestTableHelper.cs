/*
 * This helper creates table elements, serializes tables, reads them back and checks them. The
 * factory methods rely on the element setters and on Define for validation, so invalid input
 * throws before an element is returned. WriteXml hands the table to the XML write visitor through
 * Accept. ReadXml parses into a separate TestTable and only afterwards copies it into the target
 * with ReadFrom. CheckConsistency walks the table in row order and tags each message with a row
 * number. ReadXml and CheckConsistency cast their table to TestTable, so they work only with that
 * class.
 */
namespace PELTELOR.ElreVia.TestTableObject
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;
    using PELTELOR.ElreVia.Core.Messages;

    /// <summary>Creates test table elements, writes and reads tables as XML and checks their consistency</summary>
    public class TestTableHelper : ITestTableHelper
    {
        public void WriteXml(ITestTableObject table, XmlWriter writer)
        {
            // Accept starts at the table, and the visitor descends from there. Flush pushes
            // buffered output to the target, but disposing the writer stays with the caller.
            table.Accept(new XmlWriteVisitor(writer));
            writer.Flush();
        }

        public void ReadXml(ITestTableObject table, XmlReader reader, bool bMerge = false)
        {
            // Reading into a separate table leaves the target unchanged when parsing or validation
            // fails.
            TestTable read = new TestTable();
            try
            {
                XElement xml = XElement.Load(reader);
                if (xml.Name != "TestTableObject")
                    throw new FormatException("The root element is " + xml.Name + ", not TestTableObject");
                new XmlReadVisitor().Read(xml, read);
            }
            catch (Exception ex) when (!(ex is TestTableException))
            {
                throw new TestTableException("The XML is no test table: " + ex.Message, ex);
            }
            ((TestTable)table).ReadFrom(read, bMerge);
        }

        public XmlReaderSettings GetDefaultReaderSettings()
        {
            return new XmlReaderSettings { IgnoreWhitespace = true, IgnoreComments = true };
        }

        public XmlWriterSettings GetDefaultWriterSettings(bool bCompact = false)
        {
            // Output is indented unless compact output is requested.
            return new XmlWriterSettings { Indent = !bCompact };
        }

        public IEnumerable<IMessage> CheckConsistency(ITestTableObject table, Severity? severities = null)
        {
            List<IMessage> messages = new List<IMessage>();
            // nRow counts in the same pre-order as Position, which spares a walk per element.
            long nRow = 0;
            foreach (TestTableElement element in ((TestTable)table).Walk())
            {
                // This is the assignment's variable, the check's variable, or null for any other
                // element.
                string stVariable = element is IAssignment assignment ? assignment.Variable : (element as ICheckVariable)?.Variable;
                if ((element is IAssignment || element is ICheckVariable) && !table.VariableTypeMapping.Contains(stVariable))
                    messages.Add(new Message("The table has no variable " + stVariable, Severity.Error, nRow));
                if (element is ITestCase testCase && testCase.Teststeps.Count == 0)
                    messages.Add(new Message("Test case " + testCase.Name + " has no test steps", Severity.Warning, nRow));
                // An item is flagged when an earlier sibling has the same name, ignoring case, so
                // the first occurrence is never flagged. For example, "A", "a", "A" gives two
                // messages, each at the duplicate's own row rather than the container's.
                if (element is ITestCaseOrGroupContainer container)
                    foreach (ITestCaseOrGroup item in container.Where((item, nIndex) => container.Take(nIndex).Any(other => string.Equals(other.Name, item.Name, StringComparison.OrdinalIgnoreCase))))
                        messages.Add(new Message("Another test case or group is named " + item.Name, Severity.Error, item.Position));
                nRow++;
            }
            // A null or zero filter keeps every message. Otherwise a message is kept when its
            // severity shares any flag with the filter.
            return messages.Where(message => (severities ?? 0) == 0 || (message.Severity & severities) != 0).ToList();
        }

        public ITestTableObject CreateTestTable(string name, string testee, string description = "", string timeout = "", params string[] categories)
        {
            // Define checks the name, and the Testee setter refuses a null or empty testee. The
            // default empty timeout means none.
            TestTable table = Define(new TestTable(), name, description, categories);
            table.Testee = testee;
            table.Timeout = timeout;
            return table;
        }

        public ITestCaseGroup CreateTestCaseGroup(string name, string description = "", params string[] categories)
        {
            return Define(new TestCaseGroup(), name, description, categories);
        }

        public ITestCase CreateTestCase(string name, TestCaseType type, string description = "", string timeout = "", params string[] categories)
        {
            TestCase testCase = Define(new TestCase { TestCaseType = type }, name, description, categories);
            testCase.Timeout = timeout;
            return testCase;
        }

        public ITestStep CreateTestStep(long durationCycleCount = 1, string description = "", bool callTestee = true)
        {
            // A count of zero or less makes the Count setter throw.
            return CreateTestStep(new RepeatCountTestStepDuration { Count = durationCycleCount }, description, callTestee);
        }

        public ITestStep CreateTestStep(string durationTimeSpan, string description = "", bool callTestee = true)
        {
            // This throws ArgumentNullException for empty as well, before the setter would throw
            // its own ArgumentException.
            if (string.IsNullOrEmpty(durationTimeSpan))
                throw new ArgumentNullException(nameof(durationTimeSpan), "The time span must not be null or empty");
            return CreateTestStep(new TimeSpanTestStepDuration { TimeSpan = durationTimeSpan }, description, callTestee);
        }

        public ITestStep CreateTestStep(ITestStepDuration duration, string description = "", bool callTestee = true)
        {
            if (duration == null)
                throw new ArgumentNullException(nameof(duration));
            return new TestStep { Duration = duration, Comment = description, CallTestee = callTestee };
        }

        public ICheckValue CreateCheckVariable(string variable, CheckValueOperation operation, string value, string precision = "", FailureMode? failuremode = null)
        {
            // The value setter refuses null or empty. The variable is checked only later, by
            // CheckConsistency.
            return new CheckValue { Variable = variable, Operation = operation, Value = value, Precision = precision, FailureMode = failuremode };
        }

        public ICheckRange CreateCheckRange(string variable, string lower, string upper, string precision = "", FailureMode? failuremode = null)
        {
            return new CheckRange { Variable = variable, Lower = lower, Upper = upper, Precision = precision, FailureMode = failuremode };
        }

        public ICheckRamp CreateCheckRamp(string variable, RampType type, string precision = "", FailureMode? failuremode = null)
        {
            return new CheckRamp { Variable = variable, RampType = type, Precision = precision, FailureMode = failuremode };
        }

        public ICheckLinear CreateCheckLinear(string variable, string stepsize, string steptime, string precision = "", FailureMode? failuremode = null)
        {
            return new CheckLinear { Variable = variable, StepSize = stepsize, StepTime = steptime, Precision = precision, FailureMode = failuremode };
        }

        public ICheckEdge CreateCheckEdge(string variable, string targetValue, string precision = "", FailureMode? failuremode = null)
        {
            return new CheckEdge { Variable = variable, TargetValue = targetValue, Precision = precision, FailureMode = failuremode };
        }

        public ICheckExpression CreateCheckExpression(string expression, FailureMode? failuremode = null)
        {
            return new CheckExpression { Expression = expression, FailureMode = failuremode };
        }

        public IAssignment CreateAssignment(string variable, string value)
        {
            // An empty value is allowed here, but a null one is not.
            if (string.IsNullOrEmpty(variable) || value == null)
                throw new ArgumentException("An assignment needs a variable and a value");
            return new Assignment { Variable = variable, Value = value };
        }

        private static T Define<T>(T element, string stName, string stDescription, string[] categories) where T : GlobalTestPropertyDefiner
        {
            // The parameter name "name" matches the public Create methods' parameter rather than
            // this method's.
            if (string.IsNullOrEmpty(stName))
                throw new ArgumentNullException("name", "The name must not be null or empty");
            element.Name = stName;
            element.Comment = stDescription;
            // A null categories array, passed explicitly, is treated as no categories.
            foreach (string stCategory in categories ?? new string[0])
                element.Categories.Add(stCategory);
            return element;
        }
    }

    /// <summary>Message of the consistency check</summary>
    internal record Message(string Text, Severity Severity, long Position) : IMessage;
}
