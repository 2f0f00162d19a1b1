namespace PELTELOR.ElreVia.TestTableObject
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>Test table: its rows are its elements in pre-order, the table itself row 0</summary>
    public class TestTable : TestCaseOrGroupContainer, ITestTableObject
    {
        private string _testCaseTimeout;
        private string _testee;
        private VariableTypeMapping _variableTypeMapping;

        /// <summary>Creates an empty table</summary>
        public TestTable()
        {
            _variableTypeMapping = Adopt(new VariableTypeMapping());
        }

        public string TestCaseTimeout
        {
            get => _testCaseTimeout;
            set => _testCaseTimeout = PositiveDuration(value, nameof(TestCaseTimeout));
        }

        public string Testee
        {
            get => _testee;
            set => _testee = NotEmpty(value, nameof(Testee));
        }

        public FailureMode? FailureMode { get; set; }

        public IVariableTypeMapping VariableTypeMapping => _variableTypeMapping;

        public ITestTableElement GetElement(long nPosition)
        {
            return Walk().Where((element, nRow) => nRow == nPosition).FirstOrDefault();
        }

        public bool ContainsElement(long nPosition) => GetElement(nPosition) != null;

        /// <summary>Takes the content of <paramref name="source"/>: after its own with <paramref name="bMerge"/>, else instead of its own content and properties</summary>
        internal void ReadFrom(TestTable source, bool bMerge)
        {
            if (!bMerge)
            {
                Name = source.Name;
                Comment = source.Comment;
                Timeout = source.Timeout;
                _testCaseTimeout = source._testCaseTimeout;
                _testee = source._testee;
                FailureMode = source.FailureMode;
                Invariants.FailureMode = source.Invariants.FailureMode;
                Categories.Clear();
                _variableTypeMapping.Clear();
                Initialization.Clear();
                Forces.Clear();
                Invariants.Clear();
                Clear();
            }
            foreach (IVariableType variable in source.VariableTypeMapping)
                _variableTypeMapping.AddVariable(variable.Variable, variable.Type);
            foreach (string stCategory in source.Categories.Except(Categories).ToList())
                Categories.Add(stCategory);
            AddAll(source.Initialization, Initialization);
            AddAll(source.Forces, Forces);
            AddAll(source.Invariants, Invariants);
            AddAll(source, this);
        }

        public override void Accept(ITestTableElementVisitor visitor) => visitor.Visit(this);

        internal override IEnumerable<TestTableElement> Children => base.Children.Prepend(_variableTypeMapping);

        private static void AddAll<T>(IEnumerable<T> items, ICollection<T> list)
        {
            foreach (T item in items)
                list.Add(item);
        }

        protected override void CloneChildren()
        {
            base.CloneChildren();
            _variableTypeMapping = CloneChild(_variableTypeMapping);
        }
    }
}
