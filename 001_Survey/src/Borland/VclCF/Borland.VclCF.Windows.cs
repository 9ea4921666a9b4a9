/*
 * Defines a packed code page record whose two fixed-size byte arrays are marshaled inline, with
 * one helper to allocate the arrays and one to copy them.
 */
using Borland.Delphi;
using Borland.VclCF.Units;
using Borland.Vcl.Units;
using Borland.Vcl;
using System;
using System.Runtime.InteropServices;

namespace Borland.VclCF
{
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public struct _cpinfo
	{
		public UInt32 MaxCharSize;
		[Borland.Vcl.MarshalAs(UnmanagedType.ByValArray, SizeConst=2)] public Byte[] DefaultChar;
		[Borland.Vcl.MarshalAs(UnmanagedType.ByValArray, SizeConst=12)] public Byte[] LeadByte;
		
		public void __Initialize__()
		{
			// Must run before the record is used, because the arrays start out null. The sizes 12
			// and 2 match the SizeConst values the marshaling expects.
			LeadByte = new Byte[12];
			DefaultChar = new Byte[2];
		}
		
		
		public void Clone()
		{
			// A struct copy shares the same array references, so this step gives the copy its own
			// arrays. It throws if __Initialize__ has not run first.
			LeadByte = (Byte[])LeadByte.Clone();
			DefaultChar = (Byte[])DefaultChar.Clone();
		}
		
		static _cpinfo()
		{
			TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.VclCF.Units.Windows).TypeHandle);
		}		
		
	} // _cpinfo
} // Borland.VclCF
