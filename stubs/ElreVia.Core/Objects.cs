// Stand-in for the IDE framework's PELTELOR.ElreVia.Core.Objects: the base of the IDE's objects.
namespace PELTELOR.ElreVia.Core.Objects
{
    /// <summary>Base interface of the IDE's objects</summary>
    public interface IGenericObject
    {}
}
