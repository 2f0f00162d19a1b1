/*
 * The table is the root element. Its rows are a pre-order walk: the table is row 0, its variable
 * type mapping comes next, then its own lists, then the test cases and groups. A position value
 * packs a row into its low 32 bits and a column into the high bits, taken from the
 * LMPositionColumns or LMPositionTable value. The Get...Pos methods combine a row with a column
 * only when that row holds the right kind of element, and return -1 otherwise. ReadFrom copies a
 * freshly read table into this one, either replacing or appending.
 */
namespace PELTELOR.ElreVia.TestTableObject
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>Test table: its rows are its elements in pre-order, the table itself row 0</summary>
    public class TestTable : TestCaseOrGroupContainer, ITestTableObject, ITestTableLMPosition
    {
        private string _testCaseTimeout;
        private string _testee;
        private VariableTypeMapping _variableTypeMapping;

        /// <summary>Creates an empty table</summary>
        public TestTable()
        {
            _variableTypeMapping = Adopt(new VariableTypeMapping());
        }

        public string TestCaseTimeout { get => _testCaseTimeout; set => _testCaseTimeout = PositiveDuration(value, nameof(TestCaseTimeout)); }

        public string Testee { get => _testee; set => _testee = NotEmpty(value, nameof(Testee)); }

        public FailureMode? FailureMode { get; set; }

        public IVariableTypeMapping VariableTypeMapping => _variableTypeMapping;

        public ITestTableElement GetElement(long nPosition)
        {
            // This walks rows from the start until the index matches, so the cost grows with the
            // position. A negative position or one past the last row gives null.
            return Walk().Where((element, nRow) => nRow == nPosition).FirstOrDefault();
        }

        public bool ContainsElement(long nPosition) => GetElement(nPosition) != null;

        /// <summary>
        /// If the row part names an existing element, the column is dropped. For example, (3L
        /// &lt;&lt; 32) | 5 gives 5 when row 5 exists; otherwise the input comes back unchanged.
        /// </summary>
        public long GetElementPos(long nPos) => ContainsElement(Row(nPos)) ? Row(nPos) : nPos;

        /// <summary>
        /// The column index is shifted into the high half and added to the CheckExpressionIndex
        /// column. For example, nColumnIndex 2 adds 2L &lt;&lt; 32 before the row is OR-ed in.
        /// </summary>
        public long GetInitCheckExprPos(long nPos, long nColumnIndex) => IsInitPos(nPos) ? Row(nPos) | ((long)LMPositionColumns.CheckExpressionIndex + (nColumnIndex << 32)) : -1;

        public long GetInitPos(long nPos, LMPositionColumns column) => IsInitPos(nPos) ? Row(nPos) | (long)column : -1;

        public long GetPragmaPos(long nPos, LMPositionColumns column) => IsPragmaPos(nPos) ? Row(nPos) | (long)column : -1;

        public long GetPragmaPos(long nPos, LMPositionTable tableAttrib) => IsTableAttribute(nPos, tableAttrib) ? Row(nPos) | (long)tableAttrib : -1;

        public long GetVarDeclPos(long nPos, LMPositionColumns column) => IsVarDeclPos(nPos) ? Row(nPos) | (long)column : -1;

        /// <summary>
        /// This is true for rows holding the table, a test case group or a test case.
        /// </summary>
        public bool IsPragmaPos(long nPos) => GetElement(Row(nPos)) is IGlobalTestPropertyDefiner;

        public bool IsVarDeclPos(long nPos) => GetElement(Row(nPos)) is IVariableType;

        public bool IsTableAttribute(long nPos, LMPositionTable tableAttrib)
        {
            // For a group or test case, table is null. The table-only cases then test null, which
            // gives false.
            IGlobalTestPropertyDefiner element = GetElement(Row(nPos)) as IGlobalTestPropertyDefiner;
            ITestTableObject table = element as ITestTableObject;
            return element != null && tableAttrib switch
            {
                LMPositionTable.Testee => !string.IsNullOrEmpty(table?.Testee),
                LMPositionTable.TestCaseTimeout => !string.IsNullOrEmpty(table?.TestCaseTimeout),
                LMPositionTable.TestTableTimeout => !string.IsNullOrEmpty(table?.Timeout),
                LMPositionTable.FailureMode => table?.FailureMode != null,
                LMPositionTable.TestCaseGroup => element is ITestCaseGroup,
                LMPositionTable.TestCaseGroupTimeout => !string.IsNullOrEmpty((element as ITestCaseGroup)?.Timeout),
                LMPositionTable.Description => !string.IsNullOrEmpty(element.Comment),
                LMPositionTable.Categories => element.Categories.Count > 0,
                LMPositionTable.Forces => element.Forces.Count > 0,
                LMPositionTable.Invariants => element.Invariants.Count > 0,
                _ => false,
            };
        }

        /// <summary>
        /// Only the high 32 bits are compared, so the row is ignored. For example, (column &lt;&lt;
        /// 32) | 7 matches column.
        /// </summary>
        public bool IsColumn(long nPos, LMPositionColumns column) => nPos >> 32 == (long)column >> 32;

        /// <summary>Takes the content of <paramref name="source"/>: after its own with <paramref name="bMerge"/>, else instead of its own content and properties</summary>
        internal void ReadFrom(TestTable source, bool bMerge)
        {
            // Replacing copies every scalar property and empties every list before the appending
            // steps below.
            if (!bMerge)
            {
                Name = source.Name;
                Comment = source.Comment;
                Timeout = source.Timeout;
                // These are assigned to the fields directly because the Testee setter would throw
                // when the source has no testee.
                _testCaseTimeout = source._testCaseTimeout;
                _testee = source._testee;
                FailureMode = source.FailureMode;
                Invariants.FailureMode = source.Invariants.FailureMode;
                Categories.Clear();
                _variableTypeMapping.Clear();
                Initialization.Clear();
                Forces.Clear();
                Invariants.Clear();
                // This empties the test cases and groups this table holds.
                Clear();
            }
            foreach (IVariableType variable in source.VariableTypeMapping)
                _variableTypeMapping.AddVariable(variable.Variable, variable.Type);
            // Except drops categories already present and duplicates within the source. ToList
            // finishes that lazy enumeration before Add changes Categories.
            foreach (string stCategory in source.Categories.Except(Categories).ToList())
                Categories.Add(stCategory);
            // The items are not cloned. Each list's Add makes them children of this table's lists.
            AddAll(source.Initialization, Initialization);
            AddAll(source.Forces, Forces);
            AddAll(source.Invariants, Invariants);
            AddAll(source, this);
        }

        public override void Accept(ITestTableElementVisitor visitor) => visitor.Visit(this);

        /// <summary>
        /// The mapping is prepended, so it is always row 1, right after the table.
        /// </summary>
        internal override IEnumerable<TestTableElement> Children => base.Children.Prepend(_variableTypeMapping);

        /// <summary>
        /// Row keeps the low 32 bits. For example, 0x0000000300000005 gives row 5.
        /// </summary>
        private static long Row(long nPos) => nPos & 0xFFFFFFFF;

        /// <summary>Whether the row of <paramref name="nPos"/> holds an initialization or invariants list or one of their items</summary>
        private bool IsInitPos(long nPos)
        {
            ITestTableElement element = GetElement(Row(nPos));
            // For an assignment or check row, this looks at the list holding it; otherwise the
            // row's element is taken as the list itself. A step's conditions fail the test below
            // because that list's parent is a step.
            ITestTableElement list = element is IAssignment || element is ICheck ? element.Parent : element;
            return list?.Parent is IGlobalTestPropertyDefiner owner && (list == owner.Initialization || list == owner.Invariants);
        }

        /// <summary>
        /// This uses ICollection.Add, so the target list's Add adopts each item.
        /// </summary>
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
