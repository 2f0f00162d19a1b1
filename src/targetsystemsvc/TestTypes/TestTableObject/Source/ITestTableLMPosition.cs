namespace PELTELOR.ElreVia.TestTableObject
{
    using PELTELOR.ElreVia.Core.Components;

    [ReleasedInterface]
    public interface ITestTableLMPosition
    {
        /// <summary>
        /// returns the root position of an Element for a given line position
        /// if there is no root at this position the given parameter is returned
        /// </summary>
        long GetElementPos(long nPos);

        /// <summary>
        /// returns the column position for a given line position
        /// of a check condition expression of a test case initialization or global invariant
        /// </summary>
        /// <param name="nPos">row position</param>
        /// 
        /// <param name="nColumnIndex">
        /// index of the condition row
        /// 0 based index for initialization cells and 1 based index for global invariants
        /// </param>
        /// 
        /// <returns>position for the given parameters or -1 if no valid position is set</returns>
        long GetInitCheckExprPos(long nPos, long nColumnIndex);

        /// <summary>get the position of the expression-column for tca initialization or global invariants</summary>
        /// <param name="nPos">row posittion</param>
        /// <param name="column">
        ///     must be LMPositionColumns.Check....
        /// </param>
        /// <returns>position for the given parameters or -1 if no valid position is set</returns>
        long GetInitPos(long nPos, LMPositionColumns column);
        
        /// <summary>returns the column position of a pragma for a given line position</summary>
        /// <param name="nPos">row position</param>
        /// <param name="column">column position of the pragma value</param>
        /// <returns>position for the given parameters or -1 if no valid position is set</returns>
        long GetPragmaPos(long nPos, LMPositionColumns column);

        /// <summary>returns the column position of a table pragma for a given line position</summary>
        /// <param name="nPos">line posiiton</param>
        /// <param name="tableAttrib">table pragma ( e.g LMPositionTable.Testee , LMPositionTable.Timeout , ... )</param>
        /// <returns>position for the given parameters or -1 if no valid position is set</returns>
        long GetPragmaPos(long nPos, LMPositionTable tableAttrib);

        /// <summary>returns the column position of a testee variable declaration</summary>
        /// <param name="nPos">row position</param>
        /// <param name="column">
        ///     must be LMPositionColumns.Assignment... or LMPositionColumns.Check
        ///     depending on the direction of the varaible (input/output)
        /// </param>
        /// <returns>position for the given parameters or -1 if no valid position is set</returns>
        long GetVarDeclPos(long nPos, LMPositionColumns column);

        /// <summary>check if the given line is a pragma line</summary>
        /// <param name="nPos">row position</param>
        /// <returns>True if the line is a pragma line; otherwise, false.</returns>
        bool IsPragmaPos(long nPos);

        /// <summary>check if the given line is a variable declaration line</summary>
        /// <param name="nPos">row position</param>
        /// <returns>True if the line is a variable declaration line; otherwise, false.</returns>
        bool IsVarDeclPos(long nPos);
        
        /// <summary>check if the given line contains a pragam for a given table property</summary>
        /// <param name="nPos">row position</param>
        /// <param name="tableAttrib">table pragma ( e.g LMPositionTable.Testee , LMPositionTable.Timeout , ... )</param>
        /// <returns>True if the line contains the pragma; otherwise, false.</returns>
        bool IsTableAttribute(long nPos, LMPositionTable tableAttrib);

        /// <summary>Check if the line at position <paramref name="nPos"/> refers to column <paramref name="column"/></summary>
        /// <returns>True on success; otherwise, false.</returns>
        bool IsColumn(long nPos, LMPositionColumns column);
    }
}
