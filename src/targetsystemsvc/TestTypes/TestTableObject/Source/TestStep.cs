/*
 * These are the content of a test step: assignments of values to variables, the step itself and
 * three kinds of duration. A step owns its duration, input assignments and check conditions, and
 * adopts each so their Parent points at the step. Its Children order is duration, inputs,
 * conditions, which sets their row numbers. Each duration kind validates through the shared
 * helpers: cycle counts must be positive and time strings must parse to a positive span.
 */
namespace PELTELOR.ElreVia.TestTableObject
{
    using System.Collections.Generic;

    /// <summary>Assignment of a value to a variable</summary>
    public class Assignment : TestTableElement, IAssignment
    {
        /// <summary>
        /// The Assignment type does not validate its variable. CreateAssignment requires a variable
        /// name, and CheckConsistency checks it against the mapping.
        /// </summary>
        public string Variable { get; set; }

        public string Value { get; set; }

        public override void Accept(ITestTableElementVisitor visitor) => visitor.Visit(this);
    }

    /// <summary>Test step: its duration, input assignments and check conditions</summary>
    public class TestStep : TestTableElement, ITestStep
    {
        /// <summary>
        /// This is null until set. Walk skips null children, so a step without a duration has no
        /// row for it.
        /// </summary>
        private ITestStepDuration _duration;
        private AssignmentList _inputs;
        private CheckList _conditions;

        /// <summary>Creates a test step without duration</summary>
        public TestStep()
        {
            _inputs = Adopt(new AssignmentList());
            _conditions = Adopt(new CheckList());
        }

        public string Name { get; set; }

        public string Comment { get; set; }

        public ITestStepDuration Duration
        {
            get => _duration;
            set
            {
                // The old duration is released before the new one is adopted. Setting null just
                // detaches the old one.
                Release(_duration);
                _duration = Adopt(value);
            }
        }

        public IAssignmentList Inputs => _inputs;

        /// <summary>
        /// This defaults to false here, whereas the CreateTestStep overloads default it to true.
        /// </summary>
        public bool CallTestee { get; set; }

        public ICheckList Conditions => _conditions;

        public override void Accept(ITestTableElementVisitor visitor) => visitor.Visit(this);

        /// <summary>
        /// The cast gives the array the TestTableElement element type. A null duration stays in the
        /// array and is filtered out by Walk.
        /// </summary>
        internal override IEnumerable<TestTableElement> Children => new[] { (TestTableElement)_duration, _inputs, _conditions };

        protected override void CloneChildren()
        {
            // CloneChild passes a null duration through as null.
            _duration = CloneChild(_duration);
            _inputs = CloneChild(_inputs);
            _conditions = CloneChild(_conditions);
        }
    }

    /// <summary>Duration of a test step as a number of cycles</summary>
    public class RepeatCountTestStepDuration : TestTableElement, IRepeatCountTestStepDuration
    {
        /// <summary>
        /// The default of 1 makes a new duration valid without setting Count.
        /// </summary>
        private long _count = 1;

        public long Count { get => _count; set => _count = Positive(value, nameof(Count)); }

        public override void Accept(ITestTableElementVisitor visitor) => visitor.Visit(this);
    }

    /// <summary>Duration of a test step as a time span</summary>
    public class TimeSpanTestStepDuration : TestTableElement, ITimeSpanTestStepDuration
    {
        private string _timeSpan;

        /// <summary>
        /// NotEmpty runs first because PositiveDuration alone would accept empty as "none". A time
        /// span is required here.
        /// </summary>
        public string TimeSpan { get => _timeSpan; set => _timeSpan = PositiveDuration(NotEmpty(value, nameof(TimeSpan)), nameof(TimeSpan)); }

        public override void Accept(ITestTableElementVisitor visitor) => visitor.Visit(this);
    }

    /// <summary>Duration of a test step until its conditions hold</summary>
    public class ConditionTestStepDuration : TestTableElement, IConditionTestStepDuration
    {
        private CheckList _conditions;
        private string _minTime;
        private string _maxTime;
        /// <summary>
        /// The cycle counts default to 0, which the setters never accept, so 0 remains only while a
        /// count has never been set.
        /// </summary>
        private long _minCycles;
        private long _maxCycles;

        /// <summary>Creates a duration without conditions</summary>
        public ConditionTestStepDuration()
        {
            _conditions = Adopt(new CheckList());
        }

        public ICheckList Conditions => _conditions;

        public FailureMode? TimingFailureMode { get; set; }

        /// <summary>
        /// An empty minimum or maximum time means none.
        /// </summary>
        public string MinTime { get => _minTime; set => _minTime = PositiveDuration(value, nameof(MinTime)); }

        public string MaxTime { get => _maxTime; set => _maxTime = PositiveDuration(value, nameof(MaxTime)); }

        public long MinCycles { get => _minCycles; set => _minCycles = Positive(value, nameof(MinCycles)); }

        public long MaxCycles { get => _maxCycles; set => _maxCycles = Positive(value, nameof(MaxCycles)); }

        public override void Accept(ITestTableElementVisitor visitor) => visitor.Visit(this);

        /// <summary>
        /// Only the conditions list is a child element. Times and cycle counts get no rows.
        /// </summary>
        internal override IEnumerable<TestTableElement> Children => new[] { _conditions };

        protected override void CloneChildren()
        {
            _conditions = CloneChild(_conditions);
        }
    }
}
