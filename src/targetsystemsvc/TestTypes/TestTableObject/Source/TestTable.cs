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

        public override void Accept(ITestTableElementVisitor visitor) => visitor.Visit(this);

        internal override IEnumerable<TestTableElement> Children => base.Children.Prepend(_variableTypeMapping);

        protected override void CloneChildren()
        {
            base.CloneChildren();
            _variableTypeMapping = CloneChild(_variableTypeMapping);
        }
    }
}
