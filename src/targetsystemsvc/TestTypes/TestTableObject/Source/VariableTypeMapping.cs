/*
 * Keeps the declared variables of a table as a list of name and type elements, and finds them by
 * name with a linear, case-insensitive scan. The lookups that read a type or position throw for an
 * unknown name, while AddVariable either appends a new entry or updates an existing one.
 */
namespace PELTELOR.ElreVia.TestTableObject
{
    using System;

    /// <summary>Type of a variable</summary>
    public class VariableType : TestTableElement, IVariableType
    {
        public string Variable { get; set; }

        public string Type { get; set; }

        public override void Accept(ITestTableElementVisitor visitor) => visitor.Visit(this);
    }

    /// <summary>Variables of a table and their types; names are matched case-insensitively</summary>
    public class VariableTypeMapping : ElementList<IVariableType>, IVariableTypeMapping
    {
        /// <summary>
        /// Throws TestTableVariableException, through Find, when no entry matches.
        /// </summary>
        public string GetType(string stVariable) => Find(stVariable).Type;

        public long GetPosition(string stVariable) => Find(stVariable).Position;

        public void GetTypeAndPosition(string stVariable, out string stType, out long lPosition)
        {
            IVariableType type = Find(stVariable);
            stType = type.Type;
            lPosition = type.Position;
        }

        /// <summary>
        /// If the name already exists in any letter case, only its type is replaced. The entry
        /// keeps its original spelling and its place in the list, so this method never creates a
        /// duplicate name.
        /// </summary>
        public void AddVariable(string stVariable, string stType)
        {
            int nIndex = IndexOf(stVariable);
            if (nIndex < 0)
                Add(new VariableType { Variable = stVariable, Type = stType });
            else
                this[nIndex].Type = stType;
        }

        public bool Contains(string stVariable) => IndexOf(stVariable) >= 0;

        /// <summary>
        /// Returns the index of the first match under OrdinalIgnoreCase, or -1 if there is none.
        /// For example, MOTOR and Motor match the same entry.
        /// </summary>
        public int IndexOf(string stVariable)
        {
            for (int nIndex = 0; nIndex < Count; nIndex++)
                if (string.Equals(this[nIndex].Variable, stVariable, StringComparison.OrdinalIgnoreCase))
                    return nIndex;
            return -1;
        }

        public override void Accept(ITestTableElementVisitor visitor) => visitor.Visit(this);

        /// <summary>
        /// Shared by the three getters so that each reports a missing variable the same way.
        /// </summary>
        private IVariableType Find(string stVariable)
        {
            int nIndex = IndexOf(stVariable);
            if (nIndex < 0)
                throw new TestTableVariableException(stVariable, "The table has no variable " + stVariable);
            return this[nIndex];
        }
    }
}
