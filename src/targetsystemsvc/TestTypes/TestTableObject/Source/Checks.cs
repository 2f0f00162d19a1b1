/*
 * These are the check elements of a test table. Each one stores its operands as strings, and the
 * setters refuse null or empty operands through NotEmpty from TestTableElement. CheckVariable adds
 * the variable being checked and a precision. CheckExpression stands alone and validates its
 * expression text instead. Every concrete class implements Accept by calling the visitor's Visit
 * overload for its own type, so a visitor such as the XML writer gets the concrete check without
 * casting.
 */
namespace PELTELOR.ElreVia.TestTableObject
{
    using System;

    /// <summary>Base of the checks</summary>
    public abstract class Check : TestTableElement, ICheck
    {
        /// <summary>
        /// Null means this check sets no failure mode of its own.
        /// </summary>
        public FailureMode? FailureMode { get; set; }
    }

    /// <summary>Base of the checks of a variable</summary>
    public abstract class CheckVariable : Check, ICheckVariable
    {
        /// <summary>
        /// The variable is not validated here. CheckConsistency reports an error when the name is
        /// missing from the table's variable type mapping.
        /// </summary>
        public string Variable { get; set; }

        public string Precision { get; set; }
    }

    /// <summary>Check whether a variable is in relation with a value</summary>
    public class CheckValue : CheckVariable, ICheckValue
    {
        private string _value;

        /// <summary>
        /// A null or empty value throws ArgumentException and keeps the old value. A
        /// whitespace-only value is accepted.
        /// </summary>
        public string Value { get => _value; set => _value = NotEmpty(value, nameof(Value)); }

        public CheckValueOperation Operation { get; set; }

        public override void Accept(ITestTableElementVisitor visitor) => visitor.Visit(this);
    }

    /// <summary>Check whether a variable is within a range</summary>
    public class CheckRange : CheckVariable, ICheckRange
    {
        private string _lower;
        private string _upper;

        public string Lower { get => _lower; set => _lower = NotEmpty(value, nameof(Lower)); }

        public string Upper { get => _upper; set => _upper = NotEmpty(value, nameof(Upper)); }

        public override void Accept(ITestTableElementVisitor visitor) => visitor.Visit(this);
    }

    /// <summary>Check whether a variable changes as a ramp</summary>
    public class CheckRamp : CheckVariable, ICheckRamp
    {
        public RampType RampType { get; set; }

        public override void Accept(ITestTableElementVisitor visitor) => visitor.Visit(this);
    }

    /// <summary>Check whether a variable changes uniformly</summary>
    public class CheckLinear : CheckVariable, ICheckLinear
    {
        private string _stepSize;
        private string _stepTime;

        public string StepSize { get => _stepSize; set => _stepSize = NotEmpty(value, nameof(StepSize)); }

        public string StepTime { get => _stepTime; set => _stepTime = NotEmpty(value, nameof(StepTime)); }

        public override void Accept(ITestTableElementVisitor visitor) => visitor.Visit(this);
    }

    /// <summary>Check whether a variable reaches a value</summary>
    public class CheckEdge : CheckVariable, ICheckEdge
    {
        private string _targetValue;

        public string TargetValue { get => _targetValue; set => _targetValue = NotEmpty(value, nameof(TargetValue)); }

        public override void Accept(ITestTableElementVisitor visitor) => visitor.Visit(this);
    }

    /// <summary>Check using an IEC 61131-3 expression</summary>
    public class CheckExpression : Check, ICheckExpression
    {
        private string _expression;

        public string Expression
        {
            get => _expression;
            set
            {
                // Unlike NotEmpty, this check also rejects whitespace-only text.
                if (string.IsNullOrWhiteSpace(value))
                    throw new ArgumentException("The expression is empty", nameof(Expression));
                // Running parenthesis depth: each '(' adds 1 and each ')' subtracts 1. The loop
                // stops as soon as the depth goes negative, so the final depth is nonzero. For
                // example, "a)(" reaches -1 at ')' and throws, while "(a)(b)" goes 1,0,1,0 and
                // passes.
                int nDepth = 0;
                foreach (char c in value)
                {
                    nDepth += c == '(' ? 1 : c == ')' ? -1 : 0;
                    if (nDepth < 0)
                        break;
                }
                if (nDepth != 0)
                    throw new ArgumentException("The parentheses of the expression do not balance", nameof(Expression));
                // The value is stored only after both checks pass, so a refused expression leaves
                // the previous one in place.
                _expression = value;
            }
        }

        public override void Accept(ITestTableElementVisitor visitor) => visitor.Visit(this);
    }
}
