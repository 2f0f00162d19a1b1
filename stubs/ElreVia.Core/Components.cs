// Stand-in for the IDE framework's PELTELOR.ElreVia.Core.Components: plain marker attributes.
namespace PELTELOR.ElreVia.Core.Components
{
    using System;

    /// <summary>Marks a released interface</summary>
    public class ReleasedInterfaceAttribute : Attribute
    {}

    /// <summary>Marks a released class</summary>
    public class ReleasedClassAttribute : Attribute
    {}

    /// <summary>Marks a released enum member</summary>
    public class ReleasedEnumMemberAttribute : Attribute
    {}

    /// <summary>Assigns the type GUID <c>stGuid</c> to an enum</summary>
    public class TypeGuidAttribute : Attribute
    {
        /// <summary>Creates the attribute</summary>
        public TypeGuidAttribute(string stGuid)
        {}
    }
}
