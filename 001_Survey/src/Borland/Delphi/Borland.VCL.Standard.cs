/*
 * Declares contracts and value sets only: two interfaces, four delegate types and two enums across
 * the Borland.Delphi and Borland.Vcl namespaces, with no method bodies or state.
 */
using System;
using System.Reflection;

using Microsoft.Win32;
using Borland.Vcl;
using System.Windows.Forms;

namespace Borland.Delphi
{
	public interface IFreeNotify
	{
		void BeforeFree();
	}

	public interface IProxySystemSupport
	{
		/// <summary>
		/// Reports success as a bool and hands back the found member through ACode; AName is marked
		/// as an input parameter.
		/// </summary>
		bool GetMethodAddress([TAliasType(typeof(TClass))] TClass AClass, [global::System.Runtime.InteropServices.In] string AName, out MemberInfo ACode);
	}

	public delegate void TVCLFreeNotify(object AInstance);
	public delegate string TVCLGetClassName(global::System.Type AType, string ASuggestedName);
	public delegate void _FinalizeHandler();
}

namespace Borland.Vcl
{
	#region Borland.Delphi.Classes

	[global::System.Serializable]
	[global::Borland.Delphi.TSetElementType(typeof(TReplaceFlag))]
	[global::System.Flags]
	public enum TReplaceFlags : byte
	{
		/// <summary>
		/// The two flags use separate bits, so they can be combined: rfReplaceAll | rfIgnoreCase
		/// gives 0x03, which still fits the byte base type.
		/// </summary>
		rfReplaceAll = 0x01,
		rfIgnoreCase = 0x02,
	}

	#endregion

	#region Borland.Delphi.SysUtils

	public delegate bool TCompareTextProc(string AText, string AOther);

	[global::Borland.Delphi.TUInt32Subrange(1u, 2147483647u, typeof(uint))]
	[global::Borland.Delphi.TSubrange]
	public enum TSoundexLength : uint
	{
		/// <summary>
		/// The bounds match the TUInt32Subrange attribute above, and 2147483647 equals
		/// int.MaxValue, so every allowed value also fits a signed 32-bit integer.
		/// </summary>
		MinValue = 1, MaxValue = 2147483647
	}

	#endregion
}
