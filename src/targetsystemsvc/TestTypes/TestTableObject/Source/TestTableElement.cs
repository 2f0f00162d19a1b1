namespace PELTELOR.ElreVia.TestTableObject
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>Base of the table elements: parent, row and deep clone</summary>
    public abstract class TestTableElement : ITestTableElement
    {
        public long Position
        {
            get
            {
                TestTableElement root = this;
                while (root.Parent != null)
                    root = (TestTableElement)root.Parent;
                return root is TestTable ? root.Walk().TakeWhile(element => element != this).LongCount() : -1;
            }
        }

        public ITestTableElement Parent { get; private set; }

        public abstract void Accept(ITestTableElementVisitor visitor);

        public object Clone()
        {
            TestTableElement clone = (TestTableElement)MemberwiseClone();
            clone.Parent = null;
            clone.CloneChildren();
            return clone;
        }

        /// <summary>Child elements in row order; null for a child that is not set</summary>
        internal virtual IEnumerable<TestTableElement> Children => Enumerable.Empty<TestTableElement>();

        /// <summary>This element and its descendants in row order</summary>
        internal IEnumerable<TestTableElement> Walk()
        {
            return new[] { this }.Concat(Children.Where(child => child != null).SelectMany(child => child.Walk()));
        }

        /// <summary>Replaces the children of a new clone by their clones</summary>
        protected virtual void CloneChildren()
        {}

        /// <summary>Makes this element the parent of <paramref name="element"/></summary>
        protected T Adopt<T>(T element) where T : class, ITestTableElement
        {
            if (element != null)
                ((TestTableElement)(object)element).Parent = this;
            return element;
        }

        /// <summary>Clears the parent of <paramref name="element"/></summary>
        protected static void Release<T>(T element) where T : class, ITestTableElement
        {
            if (element != null)
                ((TestTableElement)(object)element).Parent = null;
        }

        /// <summary>Clone of <paramref name="element"/> with this element as parent</summary>
        protected T CloneChild<T>(T element) where T : class, ITestTableElement
        {
            return Adopt((T)element?.Clone());
        }

        /// <summary>Gets <paramref name="stValue"/>; refuses null or empty</summary>
        internal static string NotEmpty(string stValue, string stName)
        {
            if (string.IsNullOrEmpty(stValue))
                throw new ArgumentException(stName + " must not be null or empty", stName);
            return stValue;
        }

        /// <summary>Gets <paramref name="nValue"/>; refuses zero or less</summary>
        internal static long Positive(long nValue, string stName)
        {
            if (nValue <= 0)
                throw new ArgumentException(stName + " must be greater than zero", stName);
            return nValue;
        }

        /// <summary>Gets the duration <paramref name="stValue"/>, empty for none; refuses a syntax error or a duration of zero or less</summary>
        internal static string PositiveDuration(string stValue, string stName)
        {
            if (!string.IsNullOrEmpty(stValue))
                Positive(((TestTableTimeSpan)stValue).Value.Ticks, stName);
            return stValue;
        }
    }
}
