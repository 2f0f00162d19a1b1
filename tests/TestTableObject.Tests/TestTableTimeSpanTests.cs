/*
 * Checks that the cast from string to TestTableTimeSpan reads IEC 61131-3 duration literals as
 * well as plain TimeSpan text.
 */
namespace PELTELOR.ElreVia.TestTableObject.Tests
{
    using System;
    using Xunit;

    public class TestTableTimeSpanTests
    {
        [Theory]
        [InlineData("T#1m_30s", 90000)]
        [InlineData("t#1.5s", 1500)]
        [InlineData("LTIME#1d2h", 93600000)]
        [InlineData("TIME#-5ms", -5)]
        [InlineData("LT#250us500000ns", 0.75)]
        [InlineData("00:00:02", 2000)]
        public void ReadsDurations(string stValue, double dMilliseconds)
        {
            // Examples: 1d2h is 86400000 plus 7200000 ms, and 250us500000ns is 0.25 plus 0.5 ms.
            Assert.Equal(TimeSpan.FromMilliseconds(dMilliseconds), ((TestTableTimeSpan)stValue).Value);
        }
    }
}
