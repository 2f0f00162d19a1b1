namespace PELTELOR.ElreVia.TestTableObject.Tests
{
    using Xunit;

    public class BuildTests
    {
        [Fact]
        public void LibraryLoads()
        {
            Assert.Equal("PELTELOR.ElreVia.TestTableObject", typeof(ITestTableHelper).Assembly.GetName().Name);
        }
    }
}
