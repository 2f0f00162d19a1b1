// Stand-in for the IDE framework's PELTELOR.ElreVia.Core.Components: plain marker attributes.
namespace PELTELOR.ElreVia.Core.Components
{
    using System;

    /// <summary>Marks a released interface</summary>
    [AttributeUsage(AttributeTargets.Interface)]
    public class ReleasedInterfaceAttribute : Attribute
    {}

    /// <summary>Marks a released class</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ReleasedClassAttribute : Attribute
    {}

    /// <summary>Marks a released enum member</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ReleasedEnumMemberAttribute : Attribute
    {}

    /// <summary>Assigns a type GUID to an enum</summary>
    [AttributeUsage(AttributeTargets.Enum)]
    public class TypeGuidAttribute : Attribute
    {
        /// <summary>Creates the attribute for <paramref name="stGuid"/></summary>
        public TypeGuidAttribute(string stGuid)
        {
            Guid = new Guid(stGuid);
        }

        /// <summary>Type GUID</summary>
        public Guid Guid { get; }
    }
}
