/*
 * Checks how ITestTableLMPosition encodes positions on the sample table: a position is a row
 * number ORed with column or table-attribute bits, and the getters return -1 for rows that hold no
 * such item.
 */
namespace PELTELOR.ElreVia.TestTableObject.Tests
{
    using System;
    using System.Linq;
    using Xunit;

    public class LMPositionTests
    {
        private readonly ITestTableLMPosition _positions = (ITestTableLMPosition)Sample.Build();

        [Fact]
        public void MapsPositionsToRowsAndColumns()
        {
            const long nColumn = (long)LMPositionColumns.CheckValue;
            // Row 9 exists, so the column bits are stripped. Row 47 lies past the last row, 46, so
            // the value comes back unchanged.
            Assert.Equal(9, _positions.GetElementPos(9 | nColumn));
            Assert.Equal(47 | nColumn, _positions.GetElementPos(47 | nColumn));
            Assert.True(_positions.IsColumn(9 | nColumn, LMPositionColumns.CheckValue));
            Assert.False(_positions.IsColumn(9 | nColumn, LMPositionColumns.CheckType));
            Assert.Equal(new long[] { 0 | nColumn, 9 | nColumn, 13 | nColumn, -1, -1, -1 }, new long[] { 0, 9, 13, 2, 18, 47 }.Select(nRow => _positions.GetPragmaPos(nRow, LMPositionColumns.CheckValue)));
            Assert.Equal(new long[] { 2 | nColumn, 3 | nColumn, -1, -1 }, new long[] { 2, 3, 1, 0 }.Select(nRow => _positions.GetVarDeclPos(nRow, LMPositionColumns.CheckValue)));
            // Rows 20-21 are assignments too, but as step inputs they are not initialization
            // positions.
            Assert.Equal(new long[] { 4 | nColumn, 5 | nColumn, 7 | nColumn, 8 | nColumn, 10 | nColumn, -1, -1, -1, -1 },
                new long[] { 4, 5, 7, 8, 10, 6, 20, 21, 47 }.Select(nRow => _positions.GetInitPos(nRow, LMPositionColumns.CheckValue)));
            // The check expression index is added from bit 32 up, here 2L << 32, next to the
            // column value.
            Assert.Equal(8 | ((long)LMPositionColumns.CheckExpressionIndex + (2L << 32)), _positions.GetInitCheckExprPos(8, 2));
            Assert.Equal(-1, _positions.GetInitCheckExprPos(35, 1));
        }

        [Fact]
        public void TellsWhichTableAttributesARowHolds()
        {
            Func<long, string> held = nRow => string.Join(" ", Enum.GetValues<LMPositionTable>().Where(attribute => _positions.IsTableAttribute(nRow, attribute)));
            // The names come in the order Enum.GetValues returns, which follows the enum's values.
            Assert.Equal("Testee Description TestCaseTimeout Categories Invariants FailureMode TestTableTimeout", held(0));
            Assert.Equal("Description TestCaseGroup TestCaseGroupTimeout", held(9));
            Assert.Equal("", held(13) + held(18));
            Assert.Equal(9 | (long)LMPositionTable.TestCaseGroup, _positions.GetPragmaPos(9, LMPositionTable.TestCaseGroup));
            Assert.Equal(-1, _positions.GetPragmaPos(0, LMPositionTable.Forces));
        }
    }
}
