/*
 * Declares one Visit overload for each kind of test table element, plus VisitElse for any acceptor
 * without its own overload. A visitor is handed to ITestTableElementAcceptor.Accept, whose
 * implementation can call the overload that matches its own interface.
 */
namespace PELTELOR.ElreVia.TestTableObject
{
    using PELTELOR.ElreVia.Core.Components;

    /// <summary>Visitor of test table elements</summary>
    [ReleasedInterface]
    public interface ITestTableElementVisitor
    {
        /// <summary>
        /// C# picks an overload by the argument's compile-time type, so a call made with a plain
        /// ITestTableElement binds to VisitElse.
        /// </summary>
        void Visit(IRepeatCountTestStepDuration repeat);
        void Visit(ITimeSpanTestStepDuration timespan);
        void Visit(IConditionTestStepDuration condition);
        void Visit(IAssignment assign);
        void Visit(IAssignmentList assigns);
        void Visit(ICheckValue value);
        void Visit(ICheckEdge edge);
        void Visit(ICheckRamp ramp);
        void Visit(ICheckRange range);
        void Visit(ICheckLinear linear);
        void Visit(ICheckExpression expression);
        void Visit(ICheckList checks);
        void Visit(ITestStep step);
        void Visit(ITestSteps steps);
        void Visit(ITestCase testCase);
        void Visit(ITestCaseGroup group);
        void Visit(ITestTableObject tableObject);
        void Visit(IVariableType type);
        void Visit(IVariableTypeMapping typeMapping);

        /// <summary>Visits any other element</summary>
        void VisitElse(ITestTableElementAcceptor accept);
    }
}
