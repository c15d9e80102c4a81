#pragma warning disable 1591

using System;

namespace TimeLogger.Wpf.Client.Annotations
{
	[Flags]
	public enum ImplicitUseKindFlags
	{
		/// <summary>
		/// Default combines 1, 2 and 4, so it equals 7.
		/// </summary>
		Default=Access | Assign | InstantiatedWithFixedConstructorSignature,
		/// <summary>Only entity marked with attribute considered used.</summary>
		Access=1,
		/// <summary>Indicates implicit assignment to a member.</summary>
		Assign=2,
		/// <summary>
		/// Indicates implicit instantiation of a type with fixed constructor signature.
		/// That means any unused constructor parameters won't be reported as such.
		/// </summary>
		InstantiatedWithFixedConstructorSignature=4,
		/// <summary>Indicates implicit instantiation of a type.</summary>
		InstantiatedNoFixedConstructorSignature=8,
	}

	/// <summary>
	/// Specify what is considered to be used implicitly.
	/// </summary>
	[Flags]
	public enum ImplicitUseTargetFlags
	{
		/// <summary>
		/// Declared before Itself yet still valued 1.
		/// </summary>
		Default=Itself,
		Itself=1,
		/// <summary>Members of entity marked with attribute are considered used.</summary>
		Members=2,
		/// <summary> Entity marked with attribute and all its members considered used.</summary>
		WithMembers=Itself | Members
	}

	public enum AssertionConditionType
	{
		/// <summary>Indicates that the marked parameter should be evaluated to true</summary>
		IS_TRUE = 0,
		/// <summary>Indicates that the marked parameter should be evaluated to false</summary>
		IS_FALSE = 1,
		/// <summary>Indicates that the marked parameter should be evaluated to null value</summary>
		IS_NULL = 2,
		/// <summary>Indicates that the marked parameter should be evaluated to not null value</summary>
		IS_NOT_NULL = 3,
	}

	[Flags]
	public enum CollectionAccessType
	{
		/// <summary>
		/// Zero means no flag, so it cannot be tested with HasFlag.
		/// </summary>
		None = 0,
		Read = 1,
		ModifyExistingContent = 2,
		/// <summary>
		/// Sets bits 2 and 4, so it equals 6 and includes ModifyExistingContent.
		/// </summary>
		UpdatedContent = ModifyExistingContent | 4
	}
}

#pragma warning restore 1591
