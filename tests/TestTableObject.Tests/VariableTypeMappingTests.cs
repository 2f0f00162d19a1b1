/*
 * Checks that variable lookups ignore case, and that adding a known name under other casing
 * changes its type in place.
 */
namespace PELTELOR.ElreVia.TestTableObject.Tests
{
    using Xunit;

    public class VariableTypeMappingTests
    {
        [Fact]
        public void LooksUpVariablesIgnoringCase()
        {
            IVariableTypeMapping mapping = Sample.Build().VariableTypeMapping;
            mapping.AddVariable("OUT1", "WORD");

            // OUT1 replaced the type of Out1, so the count stays 2 and the row stays 3.
            Assert.Equal(2, mapping.Count);
            Assert.Equal("WORD", mapping.GetType("out1"));
            Assert.Equal(3, mapping.GetPosition("Out1"));
            mapping.GetTypeAndPosition("in1", out string stType, out long lPosition);
            Assert.Equal(("INT", 2L), (stType, lPosition));
            Assert.Equal(-1, mapping.IndexOf("Other"));
            Assert.False(mapping.Contains("Other"));
            Assert.Throws<TestTableVariableException>(() => mapping.GetType("Other"));
        }
    }
}
