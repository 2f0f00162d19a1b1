namespace PELTELOR.ElreVia.TestTableObject
{
    using System;
    using PELTELOR.ElreVia.Core.Components;

    /// <summary>Data of a dragged test table element</summary>
    [ReleasedInterface]
    public interface ITestTableElementDragData
    {
        /// <summary>Handle of the source process</summary>
        int SourceProcessHandle { get; set; }

        /// <summary>Source object</summary>
        Guid SourceObject { get; set; }

        /// <summary>Dragged element</summary>
        ITestTableElement Element { get; set; }

        /// <summary>Variable types of the source</summary>
        IVariableTypeMapping VariableMapping { get; }
    }
}
