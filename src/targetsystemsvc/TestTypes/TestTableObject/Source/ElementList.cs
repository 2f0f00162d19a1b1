/*
 * These are element lists that keep the Parent links of their items up to date. Every insertion
 * path, whether Add, Insert or the indexer, passes the item through Adopt, which makes this list
 * its parent. Every removal path passes the item through Release, which clears its parent.
 * Children returns the items in list order, so row numbers follow that order. CloneChildren gives
 * a clone its own list of deep clones, each parented to the clone.
 */
namespace PELTELOR.ElreVia.TestTableObject
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>Base of the lists of table elements: the list is the parent of its items</summary>
    public abstract class ElementList<T> : TestTableElement, IList<T> where T : class, ITestTableElement
    {
        /// <summary>
        /// This field is not readonly because CloneChildren replaces it on the memberwise copy;
        /// otherwise the clone and the original would share one list.
        /// </summary>
        private List<T> _items = new List<T>();

        public T this[int nIndex]
        {
            get => _items[nIndex];
            // An out-of-range index throws when the old item is read, before anything changes. The
            // replaced item loses its parent, and the new item gets this list as parent.
            set { Release(_items[nIndex]); _items[nIndex] = Adopt(value); }
        }

        public int Count => _items.Count;

        public bool IsReadOnly => false;

        /// <summary>
        /// Adopt only sets Parent. It does not take the item out of any other list that holds it.
        /// </summary>
        public void Add(T item) => _items.Add(Adopt(item));

        public void Insert(int nIndex, T item) => _items.Insert(nIndex, Adopt(item));

        public bool Remove(T item)
        {
            // The parent is cleared only if the item was actually found, so an item that is not in
            // the list keeps its parent.
            if (!_items.Remove(item))
                return false;
            Release(item);
            return true;
        }

        public void RemoveAt(int nIndex)
        {
            Release(_items[nIndex]);
            _items.RemoveAt(nIndex);
        }

        public void Clear()
        {
            // Every item is released before the list is emptied, so none of them keeps pointing at
            // this list.
            _items.ForEach(Release);
            _items.Clear();
        }

        public bool Contains(T item) => _items.Contains(item);

        public int IndexOf(T item) => _items.IndexOf(item);

        public void CopyTo(T[] array, int nIndex) => _items.CopyTo(array, nIndex);

        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal override IEnumerable<TestTableElement> Children => _items.Cast<TestTableElement>();

        protected override void CloneChildren()
        {
            // Each item is deep-cloned and adopted by this clone, which replaces the list the
            // clone shared with the original.
            _items = _items.Select(CloneChild).ToList();
        }
    }

    /// <summary>List of assignments</summary>
    public class AssignmentList : ElementList<IAssignment>, IAssignmentList
    {
        public override void Accept(ITestTableElementVisitor visitor) => visitor.Visit(this);
    }

    /// <summary>List of checks</summary>
    public class CheckList : ElementList<ICheck>, ICheckList
    {
        /// <summary>
        /// This is a failure mode for the list as a whole; null means unset. ReadFrom copies it for
        /// the invariants list.
        /// </summary>
        public FailureMode? FailureMode { get; set; }

        public override void Accept(ITestTableElementVisitor visitor) => visitor.Visit(this);
    }

    /// <summary>Test steps of a test case</summary>
    public class TestSteps : ElementList<ITestStep>, ITestSteps
    {
        public override void Accept(ITestTableElementVisitor visitor) => visitor.Visit(this);
    }
}
