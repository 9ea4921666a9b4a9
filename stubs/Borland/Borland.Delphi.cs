// Stand-in for the parts of the Borland Delphi for .NET runtime (Borland.Delphi.dll) that the
// interviewer calls and that the first commit lacks: the unit start-up helper, the marker
// attributes the compiler put on types, the metaclass bases, the class-helper base, Free,
// TDateTime and the System unit routines. Written from the program's callers; compiled into
// Survey.exe by 001_Survey/Survey.csproj, because Survey.exe's own Borland files and these
// use each other.
using System;
using System.Runtime.CompilerServices;

namespace Borland.Delphi
{
	/// <summary>Starts a unit: runs its class constructor at most once.</summary>
	public static class TRuntimeHelpersHelper
	{
		public static void RunClassConstructor(RuntimeTypeHandle AType)
		{
			RuntimeHelpers.RunClassConstructor(AType);
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	public class TUnitNameAttribute : Attribute
	{
		public TUnitNameAttribute(string AUnitName) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class TClassHelperAttribute : Attribute
	{
		public TClassHelperAttribute(Type AExtendedType) { }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class TMethodAttribute : Attribute
	{
		public TMethodAttribute(uint AFlags) { }
	}

	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Field | AttributeTargets.ReturnValue)]
	public class TAliasTypeAttribute : Attribute
	{
		public TAliasTypeAttribute(Type AType) { }
	}

	[AttributeUsage(AttributeTargets.Enum)]
	public class TSetElementTypeAttribute : Attribute
	{
		public TSetElementTypeAttribute(Type AElementType) { }
	}

	/// <summary>Marks a value as Delphi's 80-bit Extended, carried here as a double.</summary>
	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Field)]
	public class ExtendedAttribute : Attribute
	{
	}

	/// <summary>Base of the subrange marks; TInt32SubrangeAttribute derives from it.</summary>
	[AttributeUsage(AttributeTargets.Enum)]
	public class TSubrangeAttribute : Attribute
	{
		/// <summary>The metaclass of TSubrangeAttribute; dp is its one instance.</summary>
		public class r : b
		{
			public static r dp = new r();

			public r()
			{
				FInstanceTypeHandle = typeof(TSubrangeAttribute).TypeHandle;
			}
		}
	}

	[AttributeUsage(AttributeTargets.Enum)]
	public class TUInt32SubrangeAttribute : TSubrangeAttribute
	{
		public TUInt32SubrangeAttribute(uint AMinValue, uint AMaxValue, Type ABaseType) { }
	}

	/// <summary>A Delphi class reference: the type it stands for and its parent's metaclass.</summary>
	public abstract class TClass
	{
		protected RuntimeTypeHandle FInstanceTypeHandle;
		protected TClass FClassParent;
	}

	/// <summary>The metaclass base of plain classes (TObject's).</summary>
	public class b : TClass
	{
	}

	/// <summary>The metaclass base of forms.</summary>
	public class TFormClass : b
	{
	}

	/// <summary>Base of class helpers: FInstance is the object the helper works on.</summary>
	public class TClassHelperBase
	{
		protected object FInstance;
	}

	public static class TObjectHelper
	{
		/// <summary>Delphi's Free: disposes the object when it can be disposed.</summary>
		public static void Free(object Self)
		{
			IDisposable disposable = Self as IDisposable;
			if (disposable != null)
				disposable.Dispose();
		}
	}

	/// <summary>A date and time value, as Delphi's TDateTime.</summary>
	public struct TDateTime
	{
		internal DateTime FValue;

		internal TDateTime(DateTime AValue)
		{
			FValue = AValue;
		}

		public static TDateTime Now()
		{
			return new TDateTime(DateTime.Now);
		}
	}
}

namespace Borland.Delphi.Classes
{
	/// <summary>The program names this unit in its uses but calls nothing from it.</summary>
	internal static class Classes
	{
	}
}

namespace Borland.Delphi.Units
{
	/// <summary>The Delphi System unit: the routines the program calls.</summary>
	public static class System
	{
		/// <summary>The exception being handled, as a try..except block sees it.</summary>
		public static object eq;

		/// <summary>String comparison by ordinal value; null counts as the empty string.</summary>
		public static int ez(string S1, string S2)
		{
			return string.CompareOrdinal(S1 ?? "", S2 ?? "");
		}

		/// <summary>Delphi's Copy: Count characters from the 1-based Index, cut to what is there.</summary>
		public static string fa(string S, int Index, int Count)
		{
			int length = S == null ? 0 : S.Length;
			if (Index < 1)
				Index = 1;
			if (Index > length || Count <= 0)
				return "";
			if (Count > length - Index + 1)
				Count = length - Index + 1;
			return S.Substring(Index - 1, Count);
		}

		public static double Frac(double X)
		{
			return X - global::System.Math.Truncate(X);
		}

		public static double Int(double X)
		{
			return global::System.Math.Truncate(X);
		}

		/// <summary>The 1-based position of Substr in S, 0 when it is absent.</summary>
		public static int Pos(string Substr, string S)
		{
			if (string.IsNullOrEmpty(Substr) || S == null)
				return 0;
			return S.IndexOf(Substr, StringComparison.Ordinal) + 1;
		}
	}
}
