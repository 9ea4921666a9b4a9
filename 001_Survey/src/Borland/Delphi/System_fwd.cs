/*
 * Declares three attribute classes. Each has a nested Meta class whose shared Instance stores the
 * attribute's type handle in FInstanceTypeHandle, and a virtual factory method that builds a new
 * attribute from the same arguments as the public constructor. TInt32SubrangeAttribute holds an
 * Int32 range and a base type, and can be applied only to enums. TResourceKeyStringAttribute marks
 * fields and carries no data. RuntimeRequiredAttribute can be applied several times to an assembly
 * or module.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using System;
using System.Runtime.InteropServices;

namespace Borland.Delphi
{
	[TUnitName("Borland.Delphi.System")]
	[AttributeUsage(AttributeTargets.Enum)]
	public class TInt32SubrangeAttribute
		: TSubrangeAttribute
	{
		static TInt32SubrangeAttribute()
		{
		}

		[ComVisible(false), CLSCompliant(false)]
		public new class Meta
			: TSubrangeAttribute.r
		{
			public Meta()
			{
				FInstanceTypeHandle = typeof(TInt32SubrangeAttribute).TypeHandle;
				FClassParent = dp;
			}

			/// <summary>
			/// Created once when Meta's static fields are initialized, so every caller shares this
			/// single object.
			/// </summary>
			public static Meta Instance = new Meta();
			public virtual Object __n44d8890f883820620ec58307(Int32 AMinValue, Int32 AMaxValue, System.Type ABaseType)
			{
				Object Result = new TInt32SubrangeAttribute(AMinValue, AMaxValue, ABaseType);
				return Result;
			}
		}

		private Int32 FMinValue;
		private Int32 FMaxValue;
		private System.Type FBaseType;

		/// <summary>
		/// Stores both bounds and the base type exactly as given. The properties below have only
		/// getters, so these values stay fixed for the attribute's lifetime.
		/// </summary>
		public TInt32SubrangeAttribute(Int32 AMinValue, Int32 AMaxValue, System.Type ABaseType)
		{
			FMinValue = AMinValue;
			FMaxValue = AMaxValue;
			FBaseType = ABaseType;
		}

		public Int32 MinValue
		{
			get
			{
				var result_ = FMinValue;
				return result_;
			}
		}

		public Int32 MaxValue
		{
			get
			{
				var result_ = FMaxValue;
				return result_;
			}
		}

		public System.Type BaseType
		{
			get
			{
				var result_ = FBaseType;
				return result_;
			}
		}
	} // TInt32SubrangeAttribute

	[TUnitName("Borland.Delphi.System")]
	[AttributeUsage(AttributeTargets.Field)]
	public class TResourceKeyStringAttribute
		: System.Attribute
	{
		static TResourceKeyStringAttribute()
		{
		}

		[ComVisible(false), CLSCompliant(false)]
		public new class Meta
			: b
		{
			public Meta()
			{
				FInstanceTypeHandle = typeof(TResourceKeyStringAttribute).TypeHandle;
			}

			public static Meta Instance = new Meta();
			public virtual Object __n44d8890f883820620ec58307()
			{
				Object Result = new TResourceKeyStringAttribute();
				return Result;
			}
		}


		public TResourceKeyStringAttribute()
		{
		}

	} // TResourceKeyStringAttribute

	[TUnitName("Borland.Delphi.System")]
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module, AllowMultiple = true)]
	public class RuntimeRequiredAttribute
		: System.Attribute
	{
		static RuntimeRequiredAttribute()
		{
		}

		[ComVisible(false), CLSCompliant(false)]
		public new class Meta
			: b
		{
			public Meta()
			{
				FInstanceTypeHandle = typeof(RuntimeRequiredAttribute).TypeHandle;
			}

			public static Meta Instance = new Meta();
			public virtual Object __n44d8890f883820620ec58307(System.Type AType)
			{
				Object Result = new RuntimeRequiredAttribute(AType);
				return Result;
			}
		}


		public RuntimeRequiredAttribute(System.Type AType)
		{
		}

	} // RuntimeRequiredAttribute
}
