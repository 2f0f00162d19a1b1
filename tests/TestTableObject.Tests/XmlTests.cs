/*
 * Round-trips the sample table through the helper's XML writer and reader. It checks the written
 * markup, reading into a table in replace or merge mode, and the TestTableException raised for
 * documents that are not a test table.
 */
namespace PELTELOR.ElreVia.TestTableObject.Tests
{
    using System.IO;
    using System.Text;
    using System.Xml;
    using Xunit;

    public class XmlTests
    {
        [Fact]
        public void WritesTableAsXml()
        {
            string stXml = Write(Sample.Build(), true);

            // Compact settings put no whitespace between elements, and a StringBuilder target
            // makes the declaration say utf-16. An empty Forces list is still written.
            Assert.StartsWith("<?xml version=\"1.0\" encoding=\"utf-16\"?><TestTableObject Name=\"Table\" Comment=\"A sample\" Timeout=\"T#10s\" TestCaseTimeout=\"T#2s\" Testee=\"PLC_PRG\" FailureMode=\"AbortTestCase\">"
                + "<VariableTypeMapping><VariableType Variable=\"In1\" Type=\"INT\" /><VariableType Variable=\"Out1\" Type=\"BOOL\" /></VariableTypeMapping>"
                + "<Categories><Category>Nightly</Category></Categories><Initialization><Assignment Variable=\"In1\" Value=\"0\" /></Initialization><Forces />", stXml);
            Assert.Contains("<TestStep Comment=\"Set In1\" CallTestee=\"True\"><RepeatCountTestStepDuration Count=\"2\" /><Inputs><Assignment Variable=\"In1\" Value=\"5\" /></Inputs>"
                + "<Conditions><CheckValue FailureMode=\"Warning\" Variable=\"Out1\" Value=\"TRUE\" Operation=\"Equal\" /></Conditions></TestStep>", stXml);
            Assert.Contains("<ConditionTestStepDuration MinTime=\"T#10ms\" MaxTime=\"T#1s\" MaxCycles=\"100\"><Conditions><CheckExpression Expression=\"Out1\" /></Conditions></ConditionTestStepDuration>", stXml);
        }

        [Fact]
        public void ReadsTableReplacingOrMerging()
        {
            // Non-compact output with an inserted comment checks that the reader skips whitespace
            // and comments.
            string stXml = Write(Sample.Build(), false).Replace("<Forces />", "<!-- none --><Forces />");
            ITestTableObject table = Sample.Helper.CreateTestTable("Own", "Mine");
            table.VariableTypeMapping.AddVariable("IN1", "WORD");
            table.Add(Sample.Helper.CreateTestCase("Own", TestCaseType.Reinit));

            // Replace mode must drop the table's own name, variable and test case. The result must
            // write the same XML as the sample and have the same element type on every row from 0
            // to 46.
            ITestTableObject replaced = (ITestTableObject)table.Clone();
            Read(stXml, replaced, false);
            Assert.Equal(Write(Sample.Build(), true), Write(replaced, true));
            for (long nRow = 0; nRow < 47; nRow++)
                Assert.IsType(Sample.Build().GetElement(nRow).GetType(), replaced.GetElement(nRow));

            // Merge mode keeps the table's own name, testee and comment and appends the read test
            // cases after Own. The read type INT replaces WORD for IN1, matched ignoring case.
            Read(stXml, table, true);
            Assert.Equal(("Own", "Mine", ""), (table.Name, table.Testee, table.Comment));
            Assert.Equal(new[] { "Own", "Group", "Case2" }, new[] { table[0].Name, table[1].Name, table[2].Name });
            Assert.Equal(("INT", 2), (table.VariableTypeMapping.GetType("In1"), table.VariableTypeMapping.Count));
            Assert.Equal(new[] { "Nightly" }, table.Categories);
            // Invariants that are read are adopted by the table's list.
            Assert.Same(table.Invariants, table.Invariants[0].Parent);
        }

        /// <summary>
        /// Each case gives the expected part of the message and the test case name, if any, that
        /// the exception must report.
        /// </summary>
        [Theory]
        [InlineData("<TestTable Name=\"T\" />", "root element is TestTable", null)]
        [InlineData("<TestTableObject><Unknown /></TestTableObject>", "Unknown element Unknown", null)]
        [InlineData("<TestTableObject><Initialization><CheckValue /></Initialization></TestTableObject>", "Unable to cast", null)]
        [InlineData("<TestTableObject><TestCaseGroup Name=\"G\"><TestCase Name=\"A\" /><TestCase Name=\"B\" Timeout=\"T#1x\" /></TestCaseGroup></TestTableObject>", "Test case B: 'T#1x'", "B")]
        [InlineData("<TestTableObject><TestCase Name=\"A\"><Teststeps><TestStep><RepeatCountTestStepDuration Count=\"0\" /></TestStep></Teststeps></TestCase></TestTableObject>", "Count must be greater than zero", "A")]
        public void RefusesXmlThatIsNoTestTable(string stXml, string stReason, string stTestCase)
        {
            ITestTableObject table = Sample.Build();
            TestTableException ex = Assert.Throws<TestTableException>(() => Read(stXml, table, false));

            Assert.Contains(stReason, ex.Message);
            Assert.NotNull(ex.InnerException);
            // B, the second test case read, gets index 1, and A gets 0. Errors outside any test
            // case report a null name and 0.
            Assert.Equal((stTestCase, stTestCase == "B" ? 1 : 0), (ex.TestCaseName, ex.TestCaseIndex));
            // A failed read leaves the table's name as it was.
            Assert.Equal("Table", table.Name);
        }

        /// <summary>
        /// Writes the table to a string with the helper's settings; bCompact chooses compact or
        /// non-compact output.
        /// </summary>
        private static string Write(ITestTableObject table, bool bCompact)
        {
            StringBuilder xml = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(xml, Sample.Helper.GetDefaultWriterSettings(bCompact)))
                Sample.Helper.WriteXml(table, writer);
            return xml.ToString();
        }

        /// <summary>
        /// Reads stXml into the table; bMerge chooses between merging into its content and
        /// replacing it.
        /// </summary>
        private static void Read(string stXml, ITestTableObject table, bool bMerge)
        {
            using (XmlReader reader = XmlReader.Create(new StringReader(stXml), Sample.Helper.GetDefaultReaderSettings()))
                Sample.Helper.ReadXml(table, reader, bMerge);
        }
    }
}
