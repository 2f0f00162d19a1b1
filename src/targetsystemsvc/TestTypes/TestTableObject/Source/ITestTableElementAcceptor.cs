namespace PELTELOR.ElreVia.TestTableObject
{
    using PELTELOR.ElreVia.Core.Components;

    /// <summary>Accepts a visitor of test table elements</summary>
    [ReleasedInterface]
    public interface ITestTableElementAcceptor
    {
        /// <summary>Accepts <paramref name="visitor"/></summary>
        void Accept(ITestTableElementVisitor visitor);
    }
}
