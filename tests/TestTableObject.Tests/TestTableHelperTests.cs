/*
 * Checks that the helper builds elements with the expected values and parent links, and that its
 * factory methods and setters refuse invalid values with specific exception types.
 */
namespace PELTELOR.ElreVia.TestTableObject.Tests
{
    using System;
    using Xunit;

    public class TestTableHelperTests
    {
        [Fact]
        public void CreatesTableWithParentsAndFullNames()
        {
            ITestTableObject table = Sample.Build();
            ITestCaseGroup group = (ITestCaseGroup)table[0];
            ITestCase testCase = (ITestCase)group[0];
            ITestStep step = testCase.Teststeps[2];

            Assert.Null(table.Parent);
            Assert.Equal(new[] { "Table", "PLC_PRG", "A sample", "T#10s", "Nightly" }, new[] { table.Name, table.Testee, table.Comment, table.Timeout, table.Categories[0] });
            Assert.Same(table, group.Parent);
            Assert.Same(group, testCase.Parent);
            // Lists sit between an owner and its items: the steps list's parent is the test case,
            // and each step's parent is the list, not the case.
            Assert.Same(testCase, testCase.Teststeps.Parent);
            Assert.Same(testCase.Teststeps, step.Parent);
            Assert.Same(step, step.Duration.Parent);
            Assert.Equal("T#1s", ((ITimeSpanTestStepDuration)testCase.Teststeps[1].Duration).TimeSpan);
            Assert.Equal(2, ((IRepeatCountTestStepDuration)testCase.Teststeps[0].Duration).Count);
            Assert.False(testCase.Teststeps[1].CallTestee);
            // FullName joins group names with dots, outer group first; a top-level group has just
            // its own name.
            Assert.Equal("Group", group.FullName);

            ITestCaseGroup inner = Sample.Helper.CreateTestCaseGroup("Inner");
            group.Add(inner);
            Assert.Equal("Group.Inner", inner.FullName);
        }

        [Fact]
        public void RefusesInvalidValues()
        {
            TestTableHelper helper = Sample.Helper;
            // Assert.Throws matches the exact exception type, so an empty name must raise
            // ArgumentNullException while an empty testee raises plain ArgumentException.
            Assert.Throws<ArgumentNullException>(() => helper.CreateTestTable("", "PLC_PRG"));
            Assert.Throws<ArgumentException>(() => helper.CreateTestTable("Table", ""));
            // "T#5" has no unit and fails to parse. "T#0s" parses but is refused because it is not
            // greater than zero.
            Assert.Throws<FormatException>(() => helper.CreateTestCase("Case", TestCaseType.Reinit, "", "T#5"));
            Assert.Throws<ArgumentException>(() => helper.CreateTestTable("Table", "PLC_PRG", "", "T#0s"));
            Assert.Throws<ArgumentException>(() => helper.CreateTestStep(0));
            Assert.Throws<ArgumentNullException>(() => helper.CreateTestStep(""));
            Assert.Throws<ArgumentNullException>(() => helper.CreateTestStep((ITestStepDuration)null));
            Assert.Throws<ArgumentException>(() => new TimeSpanTestStepDuration().TimeSpan = "");
            Assert.Throws<ArgumentException>(() => new ConditionTestStepDuration().MinCycles = 0);
            Assert.Throws<ArgumentException>(() => helper.CreateAssignment("", "1"));
            // A null value raises ArgumentException, not ArgumentNullException.
            Assert.Throws<ArgumentException>(() => helper.CreateAssignment("In1", null));
            Assert.Throws<ArgumentException>(() => helper.CreateCheckVariable("Out1", CheckValueOperation.Equal, ""));
            Assert.Contains("empty", Assert.Throws<ArgumentException>(() => helper.CreateCheckExpression(" ")).Message);
            // The string has two opening and two closing parentheses and still fails, so the
            // nesting order is checked, not only the counts.
            Assert.Contains("parentheses", Assert.Throws<ArgumentException>(() => helper.CreateCheckExpression("(a AND b))(")).Message);
        }
    }
}
