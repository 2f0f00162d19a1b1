/*
 * These are the properties shared by the table, test case groups and test cases: name, comment,
 * categories, timeout and three owned lists. The lists are initialization, forces and invariants.
 * The constructors create and adopt the lists, and only CloneChildren replaces them, so the
 * exposed references stay valid for the element's lifetime. The Children overrides set row order:
 * the three lists first, then the held test cases and groups of a container, or the steps of a
 * test case. TestCaseOrGroupContainer keeps Parent links the same way ElementList does.
 */
namespace PELTELOR.ElreVia.TestTableObject
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>Base of the table, test case groups and test cases: the global test properties</summary>
    public abstract class GlobalTestPropertyDefiner : TestTableElement, IGlobalTestPropertyDefiner
    {
        private string _timeout;
        /// <summary>
        /// Categories are plain strings rather than elements, so they get no rows.
        /// </summary>
        private List<string> _categories = new List<string>();
        private AssignmentList _initialization;
        private AssignmentList _forces;
        private CheckList _invariants;

        /// <summary>Creates the element with empty lists</summary>
        protected GlobalTestPropertyDefiner()
        {
            _initialization = Adopt(new AssignmentList());
            _forces = Adopt(new AssignmentList());
            _invariants = Adopt(new CheckList());
        }

        public string Name { get; set; }

        public string Comment { get; set; }

        /// <summary>
        /// This returns the live list, so callers such as Define add categories directly.
        /// </summary>
        public IList<string> Categories => _categories;

        public IAssignmentList Initialization => _initialization;

        public IAssignmentList Forces => _forces;

        public ICheckList Invariants => _invariants;

        /// <summary>Timeout, empty for none</summary>
        public string Timeout { get => _timeout; set => _timeout = PositiveDuration(value, nameof(Timeout)); }

        /// <summary>
        /// This order fixes the row numbers. For example, a test case at row n with empty lists has
        /// initialization at n+1, forces at n+2, invariants at n+3 and its steps list at n+4.
        /// </summary>
        internal override IEnumerable<TestTableElement> Children => new TestTableElement[] { _initialization, _forces, _invariants };

        protected override void CloneChildren()
        {
            // The clone gets its own copy of the categories, so changing the clone's categories
            // leaves the original unchanged.
            _categories = new List<string>(_categories);
            _initialization = CloneChild(_initialization);
            _forces = CloneChild(_forces);
            _invariants = CloneChild(_invariants);
        }
    }

    /// <summary>Base of the table and test case groups: the test cases and groups they hold, whose parent they are</summary>
    public abstract class TestCaseOrGroupContainer : GlobalTestPropertyDefiner, ITestCaseOrGroupContainer
    {
        private List<ITestCaseOrGroup> _testCases = new List<ITestCaseOrGroup>();

        public ITestCaseOrGroup this[int nIndex]
        {
            get => _testCases[nIndex];
            // The replaced entry is released and the new one adopted, the same rule as in
            // ElementList.
            set { Release(_testCases[nIndex]); _testCases[nIndex] = Adopt(value); }
        }

        public int Count => _testCases.Count;

        public bool IsReadOnly => false;

        public void Add(ITestCaseOrGroup item) => _testCases.Add(Adopt(item));

        public void Insert(int nIndex, ITestCaseOrGroup item) => _testCases.Insert(nIndex, Adopt(item));

        public bool Remove(ITestCaseOrGroup item)
        {
            if (!_testCases.Remove(item))
                return false;
            Release(item);
            return true;
        }

        public void RemoveAt(int nIndex)
        {
            Release(_testCases[nIndex]);
            _testCases.RemoveAt(nIndex);
        }

        public void Clear()
        {
            _testCases.ForEach(Release);
            _testCases.Clear();
        }

        public bool Contains(ITestCaseOrGroup item) => _testCases.Contains(item);

        public int IndexOf(ITestCaseOrGroup item) => _testCases.IndexOf(item);

        public void CopyTo(ITestCaseOrGroup[] array, int nIndex) => _testCases.CopyTo(array, nIndex);

        public IEnumerator<ITestCaseOrGroup> GetEnumerator() => _testCases.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// The base lists come first, so a container's initialization, forces and invariants rows
        /// precede all of its test cases.
        /// </summary>
        internal override IEnumerable<TestTableElement> Children => base.Children.Concat(_testCases.Cast<TestTableElement>());

        protected override void CloneChildren()
        {
            base.CloneChildren();
            _testCases = _testCases.Select(CloneChild).ToList();
        }
    }

    /// <summary>Test case group</summary>
    public class TestCaseGroup : TestCaseOrGroupContainer, ITestCaseGroup
    {
        /// <summary>
        /// The name is built recursively through enclosing groups and stops at a parent that is not
        /// a group, so the table's name is never included. For example, group "Inner" inside group
        /// "Outer" gives "Outer.Inner".
        /// </summary>
        public string FullName => Parent is ITestCaseGroup group ? group.FullName + "." + Name : Name;

        public override void Accept(ITestTableElementVisitor visitor) => visitor.Visit(this);
    }

    /// <summary>Test case</summary>
    public class TestCase : GlobalTestPropertyDefiner, ITestCase
    {
        private TestSteps _teststeps;

        /// <summary>Creates a test case without test steps</summary>
        public TestCase()
        {
            _teststeps = Adopt(new TestSteps());
        }

        public TestCaseType TestCaseType { get; set; }

        public ITestSteps Teststeps => _teststeps;

        public override void Accept(ITestTableElementVisitor visitor) => visitor.Visit(this);

        /// <summary>
        /// The steps list follows the three inherited lists in row order.
        /// </summary>
        internal override IEnumerable<TestTableElement> Children => base.Children.Append(_teststeps);

        protected override void CloneChildren()
        {
            base.CloneChildren();
            _teststeps = CloneChild(_teststeps);
        }
    }
}
