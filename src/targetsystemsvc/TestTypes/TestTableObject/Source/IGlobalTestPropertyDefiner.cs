namespace PELTELOR.ElreVia.TestTableObject
{
	using System;
	using System.Collections.Generic;
	using PELTELOR.ElreVia.Core.Components;

	/// <summary>Base interface for objects defining global test properties for table or test case and group objects</summary>
    [ReleasedInterface]
	public interface IGlobalTestPropertyDefiner : ITestTableElement
	{
		/// <summary>Object name</summary>
		String Name { get; set; }

		/// <summary>Object comment</summary>
        String Comment { get; set; }
        
        /// <summary>Object categories</summary>
        IList<string> Categories { get; }

		/// <summary>List of variables</summary>
		IAssignmentList Initialization { get; }
        
        /// <summary>List of variables to force</summary>
        IAssignmentList Forces { get; }
        
        /// <summary>Check conditions surrounding the entire test</summary>
        ICheckList Invariants { get; }
	}
}
