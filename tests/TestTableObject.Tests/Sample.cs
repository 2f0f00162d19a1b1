/*
 * Builds one fixed table through TestTableHelper, which most other tests rebuild and probe by row
 * number. Any change to the objects here, or to their order, shifts the rows those tests expect.
 */
namespace PELTELOR.ElreVia.TestTableObject.Tests
{
    /// <summary>The table the tests share, built through TestTableHelper. Rows: 0 table, 2-3 variables, 4-5 initialization,
    /// 7-8 invariants, 9 Group, 13 Case1, 18 step (20-21 inputs), 24 step, 32 step (33 condition duration), 38 Case2, 46 last.</summary>
    internal static class Sample
    {
        /// <summary>
        /// One shared instance that the tests use as factory, consistency checker and XML reader
        /// and writer.
        /// </summary>
        public static readonly TestTableHelper Helper = new TestTableHelper();

        public static ITestTableObject Build()
        {
            // The arguments are name, testee, comment, timeout and one category, as
            // TestTableHelperTests reads them back.
            ITestTableObject table = Helper.CreateTestTable("Table", "PLC_PRG", "A sample", "T#10s", "Nightly");
            table.TestCaseTimeout = "T#2s";
            table.FailureMode = FailureMode.AbortTestCase;
            table.VariableTypeMapping.AddVariable("In1", "INT");
            table.VariableTypeMapping.AddVariable("Out1", "BOOL");
            table.Initialization.Add(Helper.CreateAssignment("In1", "0"));
            table.Invariants.Add(Helper.CreateCheckExpression("(In1 >= 0)"));

            ITestCaseGroup group = Helper.CreateTestCaseGroup("Group", "Group comment");
            group.Timeout = "T#5s";
            // The fourth argument is the test case timeout.
            ITestCase case1 = Helper.CreateTestCase("Case1", TestCaseType.Reinit, "", "T#1s");
            // The duration is a repeat count of 2.
            ITestStep step1 = Helper.CreateTestStep(2, "Set In1");
            step1.Inputs.Add(Helper.CreateAssignment("In1", "5"));
            step1.Conditions.Add(Helper.CreateCheckVariable("Out1", CheckValueOperation.Equal, "TRUE", "", FailureMode.Warning));
            // A one-second duration with CallTestee false.
            ITestStep step2 = Helper.CreateTestStep("T#1s", "Watch", false);
            step2.Conditions.Add(Helper.CreateCheckRange("In1", "0", "10", "1"));
            step2.Conditions.Add(Helper.CreateCheckRamp("In1", RampType.Increasing));
            step2.Conditions.Add(Helper.CreateCheckLinear("In1", "1", "T#100ms"));
            step2.Conditions.Add(Helper.CreateCheckEdge("Out1", "TRUE"));
            // The duration carries time and cycle limits and its own condition list; its Out1
            // check sits at row 35.
            ConditionTestStepDuration until = new ConditionTestStepDuration { MinTime = "T#10ms", MaxTime = "T#1s", MaxCycles = 100 };
            until.Conditions.Add(Helper.CreateCheckExpression("Out1"));
            ITestStep step3 = Helper.CreateTestStep(until);
            case1.Teststeps.Add(step1);
            case1.Teststeps.Add(step2);
            case1.Teststeps.Add(step3);
            group.Add(case1);
            table.Add(group);

            // Case2 starts at row 38. Its one step, built without arguments, ends the table at row
            // 46.
            ITestCase case2 = Helper.CreateTestCase("Case2", TestCaseType.Consecutive);
            case2.Teststeps.Add(Helper.CreateTestStep());
            table.Add(case2);
            return table;
        }
    }
}
