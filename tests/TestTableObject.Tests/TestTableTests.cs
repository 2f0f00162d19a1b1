/*
 * Tests row numbering, visitor dispatch, deep cloning and parent upkeep on the sample table.
 * Position climbs from an element to its root and counts the rows that come before it. It is -1
 * whenever that root is not a TestTable. GetElement maps a row back to its element.
 */
namespace PELTELOR.ElreVia.TestTableObject.Tests
{
    using System.Collections.Generic;
    using Xunit;

    public class TestTableTests
    {
        [Fact]
        public void FindsElementsByRow()
        {
            ITestTableObject table = Sample.Build();
            ITestCase case1 = (ITestCase)((ITestCaseGroup)table[0])[0];
            ITestStep step3 = case1.Teststeps[2];

            Assert.Equal(0, table.Position);
            // step3's duration is row 33, and its first condition is row 35.
            Assert.Equal(35, ((IConditionTestStepDuration)step3.Duration).Conditions[0].Position);
            Assert.Same(step3, table.GetElement(32));
            // Rows 0 to 46 are checked both ways, so GetElement and Position must agree on every
            // row.
            for (long nRow = 0; nRow < 47; nRow++)
                Assert.Equal(nRow, table.GetElement(nRow).Position);
            Assert.True(table.ContainsElement(46));
            Assert.False(table.ContainsElement(47));
            Assert.False(table.ContainsElement(-1));

            // Removing the group detaches rows 9 to 37. step3's root is then the group, so its
            // Position is -1. Case2 moves up by those 29 rows, from 38 to 9.
            table.RemoveAt(0);
            Assert.Equal(-1, step3.Position);
            Assert.Equal(9, table[0].Position);
        }

        [Fact]
        public void AcceptCallsTheVisitorOfTheElementsInterface()
        {
            ITestTableObject table = Sample.Build();
            RecordingVisitor visitor = new RecordingVisitor();
            // Visits every row until ContainsElement fails, so each element type in the sample is
            // exercised.
            for (long nRow = 0; table.ContainsElement(nRow); nRow++)
            {
                ITestTableElement element = table.GetElement(nRow);
                element.Accept(visitor);
                // Seen<T> records the parameter type of the Visit overload that was called. Each
                // Accept must therefore call exactly one overload, the one for its own interface,
                // e.g. IAssignment for Assignment. TestTable maps to ITestTableObject instead.
                Assert.Equal(new[] { element is TestTable ? "ITestTableObject" : "I" + element.GetType().Name }, visitor.Visits);
                visitor.Visits.Clear();
            }
        }

        [Fact]
        public void ClonesDeeplyWithoutParent()
        {
            ITestTableObject table = Sample.Build();
            ITestCaseGroup group = (ITestCaseGroup)table[0];
            // Clone copies the whole subtree but clears the parent of the copy itself, so its
            // Position is -1.
            ITestCaseGroup clone = (ITestCaseGroup)group.Clone();

            Assert.Null(clone.Parent);
            Assert.Equal(-1, clone.Position);
            ITestCase caseClone = (ITestCase)clone[0];
            ITestStep stepClone = caseClone.Teststeps[0];
            Assert.Same(clone, caseClone.Parent);
            // Each cloned child is adopted by its cloned owner, down to the duration of each step.
            Assert.Same(stepClone, stepClone.Duration.Parent);

            // None of the three changes may show in the original: the input value, the category
            // list (which MemberwiseClone alone would share) and the condition list.
            stepClone.Inputs[0].Value = "7";
            clone.Categories.Add("Clone");
            ((IConditionTestStepDuration)caseClone.Teststeps[2].Duration).Conditions.Clear();
            Assert.Equal("5", ((ITestCase)group[0]).Teststeps[0].Inputs[0].Value);
            Assert.Empty(group.Categories);
            ITestTableObject tableClone = (ITestTableObject)table.Clone();
            // A clone of the whole table keeps rows 0 to 46 but holds new element objects.
            Assert.True(tableClone.ContainsElement(46) && !tableClone.ContainsElement(47));
            Assert.NotSame(table.GetElement(46), tableClone.GetElement(46));
            Assert.Single(((IConditionTestStepDuration)((ITestCase)group[0]).Teststeps[2].Duration).Conditions);
        }

        [Fact]
        public void ListsAndDurationsSetAndClearParents()
        {
            ITestStep step = Sample.Helper.CreateTestStep(1);
            IAssignment first = new Assignment(), second = new Assignment();
            ITestStepDuration duration = step.Duration;

            // Insert adopts the new item; setting the indexer releases the replaced item and
            // adopts the new one.
            step.Inputs.Insert(0, first);
            step.Inputs[0] = second;
            Assert.Null(first.Parent);
            Assert.Same(step.Inputs, second.Parent);
            step.Inputs.Add(first);
            // RemoveAt and Clear release the items they drop, and the Duration setter releases the
            // old duration.
            step.Inputs.RemoveAt(0);
            Assert.Null(second.Parent);
            step.Inputs.Clear();
            Assert.Null(first.Parent);
            step.Duration = new TimeSpanTestStepDuration { TimeSpan = "T#1s" };
            Assert.Null(duration.Parent);
            Assert.Same(step, step.Duration.Parent);
        }

        /// <summary>
        /// Records, in Visits, the parameter type name of each Visit overload called.
        /// </summary>
        private class RecordingVisitor : ITestTableElementVisitor
        {
            public readonly List<string> Visits = new List<string>();
            public void Visit(IRepeatCountTestStepDuration repeat) => Seen(repeat);
            public void Visit(ITimeSpanTestStepDuration timespan) => Seen(timespan);
            public void Visit(IConditionTestStepDuration condition) => Seen(condition);
            public void Visit(IAssignment assign) => Seen(assign);
            public void Visit(IAssignmentList assigns) => Seen(assigns);
            public void Visit(ICheckValue value) => Seen(value);
            public void Visit(ICheckEdge edge) => Seen(edge);
            public void Visit(ICheckRamp ramp) => Seen(ramp);
            public void Visit(ICheckRange range) => Seen(range);
            public void Visit(ICheckLinear linear) => Seen(linear);
            public void Visit(ICheckExpression expression) => Seen(expression);
            public void Visit(ICheckList checks) => Seen(checks);
            public void Visit(ITestStep step) => Seen(step);
            public void Visit(ITestSteps steps) => Seen(steps);
            public void Visit(ITestCase testCase) => Seen(testCase);
            public void Visit(ITestCaseGroup group) => Seen(group);
            public void Visit(ITestTableObject tableObject) => Seen(tableObject);
            public void Visit(IVariableType type) => Seen(type);
            public void Visit(IVariableTypeMapping typeMapping) => Seen(typeMapping);
            public void VisitElse(ITestTableElementAcceptor accept) => Seen(accept);
            private void Seen<T>(T element) => Visits.Add(typeof(T).Name);
        }
    }
}
