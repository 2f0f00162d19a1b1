/*
 * Describes once, for each kind of test table element, which XML element, attributes and child
 * lists it maps to, and lets two subclasses run that description in opposite directions. The write
 * visitor turns Element, Property and List calls into XmlWriter output. The read visitor walks an
 * XElement tree instead, setting properties from attributes and creating child objects by element
 * name. Reading keeps a set of consumed child elements, so that any child still unconsumed after a
 * visit's body is reported as unknown. Because both directions share the visit methods, editing a
 * visit changes the file format for both.
 */
namespace PELTELOR.ElreVia.TestTableObject
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;

    /// <summary>Visits the elements of a table to write or read them as XML; each visit names an element's properties and lists once for both</summary>
    internal abstract class XmlVisitor : ITestTableElementVisitor
    {
        /// <summary>Writes or reads the XML element <paramref name="stName"/>, <paramref name="body"/> its content</summary>
        protected abstract void Element(string stName, Action body);

        /// <summary>Writes <paramref name="value"/> or reads it with <paramref name="set"/></summary>
        protected abstract void Property(string stName, object value, Action<string> set);

        /// <summary>Writes or reads the list property <paramref name="stName"/></summary>
        protected abstract void List(string stName, ITestTableElement list);

        /// <summary>Writes or reads the items of a list or container</summary>
        protected abstract void Items<T>(IList<T> list) where T : class, ITestTableElement;

        /// <summary>Writes or reads the categories</summary>
        protected abstract void Categories(IList<string> categories);

        /// <summary>Writes or reads the duration of <paramref name="step"/></summary>
        protected abstract void Duration(ITestStep step);

        public void Visit(IRepeatCountTestStepDuration repeat) =>
            Element("RepeatCountTestStepDuration", () => Property("Count", repeat.Count, stValue => repeat.Count = long.Parse(stValue)));

        public void Visit(ITimeSpanTestStepDuration timespan) =>
            Element("TimeSpanTestStepDuration", () => Property("TimeSpan", timespan.TimeSpan, stValue => timespan.TimeSpan = stValue));

        public void Visit(IConditionTestStepDuration condition) => Element("ConditionTestStepDuration", () =>
        {
            Property("TimingFailureMode", condition.TimingFailureMode, stValue => condition.TimingFailureMode = Enum.Parse<FailureMode>(stValue));
            Property("MinTime", condition.MinTime, stValue => condition.MinTime = stValue);
            Property("MaxTime", condition.MaxTime, stValue => condition.MaxTime = stValue);
            Property("MinCycles", condition.MinCycles, stValue => condition.MinCycles = long.Parse(stValue));
            Property("MaxCycles", condition.MaxCycles, stValue => condition.MaxCycles = long.Parse(stValue));
            // The conditions end up inside a Conditions child element, not directly in
            // ConditionTestStepDuration.
            List("Conditions", condition.Conditions);
        });

        public void Visit(IAssignment assign) => Element("Assignment", () =>
        {
            Property("Variable", assign.Variable, stValue => assign.Variable = stValue);
            Property("Value", assign.Value, stValue => assign.Value = stValue);
        });

        /// <summary>
        /// An assignment list opens no element of its own. Its items sit directly inside the
        /// wrapper element that List opened, such as Inputs.
        /// </summary>
        public void Visit(IAssignmentList assigns) => Items(assigns);

        public void Visit(ICheckValue value) => Element("CheckValue", () =>
        {
            CheckVariable(value);
            Property("Value", value.Value, stValue => value.Value = stValue);
            Property("Operation", value.Operation, stValue => value.Operation = Enum.Parse<CheckValueOperation>(stValue));
        });

        public void Visit(ICheckEdge edge) => Element("CheckEdge", () =>
        {
            CheckVariable(edge);
            Property("TargetValue", edge.TargetValue, stValue => edge.TargetValue = stValue);
        });

        public void Visit(ICheckRamp ramp) => Element("CheckRamp", () =>
        {
            CheckVariable(ramp);
            Property("RampType", ramp.RampType, stValue => ramp.RampType = Enum.Parse<RampType>(stValue));
        });

        public void Visit(ICheckRange range) => Element("CheckRange", () =>
        {
            CheckVariable(range);
            Property("Lower", range.Lower, stValue => range.Lower = stValue);
            Property("Upper", range.Upper, stValue => range.Upper = stValue);
        });

        public void Visit(ICheckLinear linear) => Element("CheckLinear", () =>
        {
            CheckVariable(linear);
            Property("StepSize", linear.StepSize, stValue => linear.StepSize = stValue);
            Property("StepTime", linear.StepTime, stValue => linear.StepTime = stValue);
        });

        public void Visit(ICheckExpression expression) => Element("CheckExpression", () =>
        {
            Property("FailureMode", expression.FailureMode, stValue => expression.FailureMode = Enum.Parse<FailureMode>(stValue));
            Property("Expression", expression.Expression, stValue => expression.Expression = stValue);
        });

        /// <summary>
        /// With no Element call here, the FailureMode attribute lands on the enclosing list
        /// element, for example Conditions, ahead of its check items.
        /// </summary>
        public void Visit(ICheckList checks)
        {
            Property("FailureMode", checks.FailureMode, stValue => checks.FailureMode = Enum.Parse<FailureMode>(stValue));
            Items(checks);
        }

        /// <summary>
        /// The step's duration element comes before the Inputs and Conditions lists.
        /// </summary>
        public void Visit(ITestStep step) => Element("TestStep", () =>
        {
            Property("Name", step.Name, stValue => step.Name = stValue);
            Property("Comment", step.Comment, stValue => step.Comment = stValue);
            Property("CallTestee", step.CallTestee, stValue => step.CallTestee = bool.Parse(stValue));
            Duration(step);
            List("Inputs", step.Inputs);
            List("Conditions", step.Conditions);
        });

        public void Visit(ITestSteps steps) => Items(steps);

        public void Visit(ITestCase testCase) => Element("TestCase", () =>
        {
            DefinerProperties(testCase);
            Property("Timeout", testCase.Timeout, stValue => testCase.Timeout = stValue);
            Property("TestCaseType", testCase.TestCaseType, stValue => testCase.TestCaseType = Enum.Parse<TestCaseType>(stValue));
            DefinerLists(testCase);
            List("Teststeps", testCase.Teststeps);
        });

        public void Visit(ITestCaseGroup group) => Element("TestCaseGroup", () =>
        {
            DefinerProperties(group);
            Property("Timeout", group.Timeout, stValue => group.Timeout = stValue);
            DefinerLists(group);
            Items(group);
        });

        /// <summary>
        /// Items must come last: when reading, Items takes every child not yet consumed, so the
        /// mapping and definer lists have to mark their elements first.
        /// </summary>
        public void Visit(ITestTableObject tableObject) => Element("TestTableObject", () =>
        {
            DefinerProperties(tableObject);
            Property("Timeout", tableObject.Timeout, stValue => tableObject.Timeout = stValue);
            Property("TestCaseTimeout", tableObject.TestCaseTimeout, stValue => tableObject.TestCaseTimeout = stValue);
            Property("Testee", tableObject.Testee, stValue => tableObject.Testee = stValue);
            Property("FailureMode", tableObject.FailureMode, stValue => tableObject.FailureMode = Enum.Parse<FailureMode>(stValue));
            List("VariableTypeMapping", tableObject.VariableTypeMapping);
            DefinerLists(tableObject);
            Items(tableObject);
        });

        public void Visit(IVariableType type) => Element("VariableType", () =>
        {
            Property("Variable", type.Variable, stValue => type.Variable = stValue);
            Property("Type", type.Type, stValue => type.Type = stValue);
        });

        public void Visit(IVariableTypeMapping typeMapping) => Items(typeMapping);

        /// <summary>
        /// Any other acceptor contributes nothing in either direction.
        /// </summary>
        public void VisitElse(ITestTableElementAcceptor accept)
        {}

        /// <summary>
        /// Supplies the attributes common to all variable checks, written before each check's own
        /// attributes.
        /// </summary>
        private void CheckVariable(ICheckVariable check)
        {
            Property("FailureMode", check.FailureMode, stValue => check.FailureMode = Enum.Parse<FailureMode>(stValue));
            Property("Variable", check.Variable, stValue => check.Variable = stValue);
            Property("Precision", check.Precision, stValue => check.Precision = stValue);
        }

        private void DefinerProperties(IGlobalTestPropertyDefiner definer)
        {
            Property("Name", definer.Name, stValue => definer.Name = stValue);
            Property("Comment", definer.Comment, stValue => definer.Comment = stValue);
        }

        /// <summary>
        /// Writes Categories, Initialization, Forces and Invariants in that order, each as its own
        /// child element.
        /// </summary>
        private void DefinerLists(IGlobalTestPropertyDefiner definer)
        {
            Categories(definer.Categories);
            List("Initialization", definer.Initialization);
            List("Forces", definer.Forces);
            List("Invariants", definer.Invariants);
        }
    }

    /// <summary>Writes the visited elements as XML</summary>
    internal class XmlWriteVisitor : XmlVisitor
    {
        private readonly XmlWriter _writer;

        /// <summary>Creates the visitor writing to <paramref name="writer"/></summary>
        public XmlWriteVisitor(XmlWriter writer)
        {
            _writer = writer;
        }

        /// <summary>
        /// XmlWriter refuses attributes after child content. This is why every visit calls Property
        /// before List, Items, Categories or Duration.
        /// </summary>
        protected override void Element(string stName, Action body)
        {
            _writer.WriteStartElement(stName);
            body();
            _writer.WriteEndElement();
        }

        protected override void Property(string stName, object value, Action<string> set)
        {
            // Enum values become their names here, which the Enum.Parse setters read back.
            string stValue = Convert.ToString(value, CultureInfo.InvariantCulture);
            // Null, empty and long zero values are left out. For example, MinCycles of 0 writes no
            // attribute, and reading then leaves that property as it was. A zero of any other type
            // is still written.
            if (!string.IsNullOrEmpty(stValue) && !(value is long nValue && nValue == 0))
                _writer.WriteAttributeString(stName, stValue);
        }

        protected override void List(string stName, ITestTableElement list) => Element(stName, () => list.Accept(this));

        protected override void Items<T>(IList<T> list)
        {
            foreach (T item in list)
                item.Accept(this);
        }

        /// <summary>
        /// The Categories element is written even when the list is empty.
        /// </summary>
        protected override void Categories(IList<string> categories) => Element("Categories", () =>
        {
            foreach (string stCategory in categories)
                _writer.WriteElementString("Category", stCategory);
        });

        /// <summary>
        /// A step without a duration writes no duration element.
        /// </summary>
        protected override void Duration(ITestStep step) => step.Duration?.Accept(this);
    }

    /// <summary>Reads the visited elements from XML; refuses an element it does not know</summary>
    internal class XmlReadVisitor : XmlVisitor
    {
        /// <summary>
        /// Holds the child elements already consumed anywhere during this visitor's reads. It is
        /// shared by all nested reads and never cleared.
        /// </summary>
        private readonly HashSet<XElement> _read = new HashSet<XElement>();
        /// <summary>
        /// The element whose attributes and children the running visit reads from.
        /// </summary>
        private XElement _current;

        /// <summary>Reads the properties, lists and items of <paramref name="element"/> from <paramref name="xml"/></summary>
        public void Read(XElement xml, ITestTableElement element)
        {
            // The outer element is saved and restored, so that after a nested read returns, the
            // outer visit's remaining calls read from their own element again.
            XElement parent = _current;
            _current = xml;
            element.Accept(this);
            _current = parent;
        }

        /// <summary>
        /// The body runs first, so that its List, Items, Categories and Duration calls mark the
        /// children they consume. Only direct children of the current element are checked. stName
        /// only appears in the message, because ReadNew has already chosen the object by the
        /// element's own name.
        /// </summary>
        protected override void Element(string stName, Action body)
        {
            body();
            XElement unknown = _current.Elements().FirstOrDefault(xml => !_read.Contains(xml));
            if (unknown != null)
                throw new FormatException("Unknown element " + unknown.Name + " in " + stName);
        }

        protected override void Property(string stName, object value, Action<string> set)
        {
            // A missing attribute leaves the property untouched. Malformed text throws from the
            // setter, for example from Enum.Parse or bool.Parse.
            XAttribute attribute = _current.Attribute(stName);
            if (attribute != null)
                set(attribute.Value);
        }

        protected override void List(string stName, ITestTableElement list)
        {
            // Takes only the first child with this name. Add returning false skips a child that an
            // earlier call already consumed.
            XElement xml = _current.Element(stName);
            if (xml != null && _read.Add(xml))
                Read(xml, list);
        }

        protected override void Items<T>(IList<T> list)
        {
            // Takes a snapshot with ToList, because ReadNew adds to the read set while the loop
            // runs. Every child still unconsumed is treated as an item.
            foreach (XElement xml in _current.Elements().Where(xml => !_read.Contains(xml)).ToList())
            {
                try
                {
                    list.Add((T)ReadNew(xml));
                }
                catch (Exception ex) when (!(ex is TestTableException) && xml.Name == "TestCase")
                {
                    string stName = (string)xml.Attribute("Name");
                    // TestCaseIndex is list.Count, the zero-based position the failing case would
                    // have taken. For example, a failure in the third TestCase child gives 2.
                    throw new TestTableException("Test case " + stName + ": " + ex.Message, ex) { TestCaseName = stName, TestCaseIndex = list.Count };
                }
            }
        }

        protected override void Categories(IList<string> categories)
        {
            XElement xml = _current.Element("Categories");
            // Appends each Category text to the categories already present.
            if (xml != null && _read.Add(xml))
                foreach (XElement category in xml.Elements("Category"))
                    categories.Add(category.Value);
        }

        protected override void Duration(ITestStep step)
        {
            // Picks the first child whose name ends in TestStepDuration. An unrecognised name with
            // that ending still fails in ReadNew.
            XElement xml = _current.Elements().FirstOrDefault(element => element.Name.LocalName.EndsWith("TestStepDuration"));
            if (xml != null)
                step.Duration = (ITestStepDuration)ReadNew(xml);
        }

        private ITestTableElement ReadNew(XElement xml)
        {
            // The element is marked before it is read, so that neither Items nor the parent's
            // unknown-element check sees it again.
            _read.Add(xml);
            // Each known element name maps to a new concrete object. Any other name, such as a
            // stray child among the items of a test case, throws FormatException.
            TestTableElement element = xml.Name.LocalName switch
            {
                "TestCaseGroup" => new TestCaseGroup(),
                "TestCase" => new TestCase(),
                "TestStep" => new TestStep(),
                "RepeatCountTestStepDuration" => new RepeatCountTestStepDuration(),
                "TimeSpanTestStepDuration" => new TimeSpanTestStepDuration(),
                "ConditionTestStepDuration" => new ConditionTestStepDuration(),
                "Assignment" => new Assignment(),
                "VariableType" => new VariableType(),
                "CheckValue" => new CheckValue(),
                "CheckRange" => new CheckRange(),
                "CheckRamp" => new CheckRamp(),
                "CheckLinear" => new CheckLinear(),
                "CheckEdge" => new CheckEdge(),
                "CheckExpression" => new CheckExpression(),
                _ => throw new FormatException("Unknown element " + xml.Name),
            };
            // Read makes this element current while its properties and children are filled in.
            Read(xml, element);
            return element;
        }
    }
}
