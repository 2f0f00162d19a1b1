namespace PELTELOR.ElreVia.TestTableObject
{
	using System;
	using PELTELOR.ElreVia.Core.Components;
		
	#region Type class: FailureMode
	
	[Flags]
	[TypeGuidAttribute("{ff9ecbf1-a455-4d53-b0e4-4404a454237e}")]
	public enum FailureMode
	{
		[ReleasedEnumMember] Warning=1,
		[ReleasedEnumMember] AbortTestCase=26,
		[ReleasedEnumMember] AbortTestCaseGroup=58,
		[ReleasedEnumMember] AbortUnitTesting=122,
		[ReleasedEnumMember] AbortTestRun=250,
	}
	#endregion
	
	#region Type class: RampType
	
	[TypeGuidAttribute("{b6416cd5-248c-40a7-9b15-0f779d4c03e7}")]
	public enum RampType
	{
		[ReleasedEnumMember] Increasing = 1,
		[ReleasedEnumMember] StrictlyIncreasing = 2,
		[ReleasedEnumMember] Falling = 3,
		[ReleasedEnumMember] StrictlyFalling = 4,
		[ReleasedEnumMember] Constant = 5,
	}
	#endregion
	
	#region Type class: TestCaseType
	
	[TypeGuidAttribute("{1bf1ea30-941e-4803-9efc-56bc13669ed7}")]
	public enum TestCaseType
	{
		[ReleasedEnumMember] Reinit = 1,
		[ReleasedEnumMember] Consecutive = 2,
	}
	#endregion
	
	#region Type class: CheckValueOperation
	
	[TypeGuidAttribute("{b568f22b-bfa4-4468-9e55-0043ad7ad92d}")]
	public enum CheckValueOperation
	{
		[ReleasedEnumMember] Less = 0xaf,
		[ReleasedEnumMember] Greater = 0xb0,
		[ReleasedEnumMember] LessEqual = 0xb1,
		[ReleasedEnumMember] GreaterEqual = 0xb2,
		[ReleasedEnumMember] Equal = 0xb3,
		[ReleasedEnumMember] NotEqual = 0xb4,
	}
	#endregion
	#region Type class: LMPositionColumns
	
	[Flags]
	public enum LMPositionColumns : long
	{
		[ReleasedEnumMember] TestCaseIndex = 4294967296,
		[ReleasedEnumMember] AssignValue = 8589934592,
		[ReleasedEnumMember] AssignActive = 12884901888,
		[ReleasedEnumMember] CheckType = 17179869184,
		[ReleasedEnumMember] CheckValue = 21474836480,
		[ReleasedEnumMember] CheckUppderValue = 25769803776,
		[ReleasedEnumMember] CheckPrecision = 30064771072,
		[ReleasedEnumMember] CheckFailureMode = 34359738368,
		[ReleasedEnumMember] DurationType = 38654705664,
		[ReleasedEnumMember] DurationRepeatCount = 42949672960,
		[ReleasedEnumMember] DurationTimespan = 47244640256,
		[ReleasedEnumMember] DurationMinCount = 51539607552,
		[ReleasedEnumMember] DurationMaxCount = 55834574848,
		[ReleasedEnumMember] DurationMinTimeSpan = 60129542144,
		[ReleasedEnumMember] DurationMaxTimeSpan = 64424509440,
		[ReleasedEnumMember] DurationFailueMode = 68719476736,
		[ReleasedEnumMember] StepDescription = 73014444032,
		[ReleasedEnumMember] StepDoCall = 77309411328,
		[ReleasedEnumMember] DurationExpression = 81604378624,
		[ReleasedEnumMember] CheckExpressionIndex = 8796093022208,
	}
	#endregion
	#region Type class: LMPositionTable
	
	[Flags]
	public enum LMPositionTable : long
	{
		[ReleasedEnumMember] ParameterTable = 4294967296,
		[ReleasedEnumMember] Testee = 8589934592,
		[ReleasedEnumMember] Description = 12884901888,
		[ReleasedEnumMember] TestCaseTimeout = 17179869184,
		[ReleasedEnumMember] TestCaseGroup = 21474836480,
		[ReleasedEnumMember] TestCaseGroupTimeout = 25769803776,
		[ReleasedEnumMember] Categories = 30064771072,
		[ReleasedEnumMember] TestCaseCount = 34359738368,
		[ReleasedEnumMember] Forces = 38654705664,
		[ReleasedEnumMember] Invariants = 42949672960,
		[ReleasedEnumMember] CustomConditions = 47244640256,
		[ReleasedEnumMember] FailureMode = 51539607552,
		[ReleasedEnumMember] TestTableTimeout = 55834574848,
	}
	#endregion
}
