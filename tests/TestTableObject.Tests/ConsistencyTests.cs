/*
 * Builds the shared sample table, breaks it in known ways and checks which messages
 * CheckConsistency reports, with which severity and row, and how a severity filter narrows them.
 */
namespace PELTELOR.ElreVia.TestTableObject.Tests
{
    using System.Linq;
    using PELTELOR.ElreVia.Core.Messages;
    using Xunit;

    public class ConsistencyTests
    {
        [Fact]
        public void ReportsUnknownVariablesDuplicateNamesAndEmptyTestCases()
        {
            ITestTableObject table = Sample.Build();
            Assert.Empty(Sample.Helper.CheckConsistency(table));

            ((ITestCase)table[1]).Teststeps[0].Inputs.Add(Sample.Helper.CreateAssignment("Unknown", "1"));
            // table[1] is Case2. The assignment to an undeclared variable lands at row 46 and
            // moves every later row down by one, so the new test case CASE2 starts at row 48.
            table.Add(Sample.Helper.CreateTestCase("CASE2", TestCaseType.Reinit));

            // Row 48 gets an error because CASE2 differs from Case2 only in case, and a warning
            // because it has no test steps. Row 46 gets the unknown-variable error.
            Assert.Equal(new[] { (Severity.Error, 48L), (Severity.Error, 46L), (Severity.Warning, 48L) },
                Sample.Helper.CheckConsistency(table).Select(message => (message.Severity, message.Position)));
            Assert.Contains("Unknown", Sample.Helper.CheckConsistency(table, Severity.Error).ElementAt(1).Text);
            Assert.Equal(new[] { 48L }, Sample.Helper.CheckConsistency(table, Severity.Warning).Select(message => message.Position));
        }

        [Fact]
        public void ChecksVariablesOfChecksAndNamesInGroups()
        {
            ITestTableObject table = Sample.Build();
            ITestCaseGroup group = (ITestCaseGroup)table[0];
            group.Invariants.Add(Sample.Helper.CreateCheckEdge("Other", "1"));
            group.Add(Sample.Helper.CreateTestCaseGroup("case1"));

            Assert.Equal(new[] { "Another test case or group is named case1", "The table has no variable Other" },
                Sample.Helper.CheckConsistency(table, Severity.Error | Severity.Warning).Select(message => message.Text));
        }
    }
}
